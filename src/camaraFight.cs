using UnityEngine;

public class camaraFight : MonoBehaviour
{
	public Transform player1; // first player's transform
	public Transform player2; // second player's transform
	private Transform mTransform; // parent's transform
	private Transform mCenterTrans; // center's transform
	public GameObject centerPoint; // center point (empty object)
	public Vector3 cameraOffset; // camera offset - position
	public float height; // height of the in-between point
	
	private Vector3 center;
	private Vector3 offset;


	void Start ()
	{
		mCenterTrans = centerPoint.transform;
		mTransform = transform;
		centerPoint.transform.position = centerOfChars (player1.position, player2.position);
		// The offset is taken once from the scene layout. Each frame it is rotated with the
		// fighters' facing, so the camera keeps its distance and relative side.
		centerPoint.transform.LookAt (player2.position);
		offset = Quaternion.Euler (0, -centerPoint.transform.eulerAngles.y, 0) * (centerPoint.transform.position - transform.position);
	}
	
	/// <summary>
	/// Runs in LateUpdate so it uses the positions the players reached this frame.
	/// </summary>
	void LateUpdate ()
	{
		updatePosition ();
	}
	
	void updatePosition ()
	{
		// reposition center point
		mCenterTrans.position = centerOfChars (player1.position, player2.position);
		// point to second player
		mCenterTrans.LookAt (player2.position);
		
		// update only Y axis
		float rotationAngle = mCenterTrans.eulerAngles.y;
		
		// Only the yaw is kept, so a height difference between the fighters does not tilt the
		// offset.
		Quaternion currentRotation = Quaternion.Euler (0, rotationAngle, 0);
		
		// set position
		mTransform.position = mCenterTrans.position - (currentRotation * offset);
		
		// create in-between point
		center = mCenterTrans.position;
		center.y += height;
		
		// look at that poin
		mTransform.LookAt (center);
	}

	void probar ()
	{
	}

	Vector3 centerOfChars (Vector3 pCharPos1, Vector3 pCharPos2)
	{
		// get position of midpoint
		return (player1.position + player2.position) * 0.5f;
	}
}
