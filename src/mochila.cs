/*
 * Makes trans follow the object named "realBody" and plays two shot animations on random timers.
 * FixedUpdate turns the activarUD and activarGR flags into starts of the self-rescheduling
 * dispararUpDown and dispararGirar timers. When those timers set a shot flag, FixedUpdate starts
 * the matching animator bool. arribaDown, invoked after that clip's length, clears both bools and
 * both flags. Every physics step trans also copies the boss's facing and moves toward the boss
 * plus offset.
 */
using UnityEngine;

public class mochila : MonoBehaviour
{
	
		Animator animator ;
		GameObject finalBoss;
		public GameObject trans;
		public float interpVelocity;
		Vector3 targetPos;
		public Vector3 offset;
		public float velocidadSeguimiento;
		public bool shotsMiniShots;
		public bool miniShotsGirar;
		public AnimationClip upDownc;
		public AnimationClip girar;
		bool uping;
		bool giring;
		public bool activarUD;
		public bool activarGR;
		/// <summary>
		/// Seconds between shots; Random.Range with floats picks a value from min to max.
		/// </summary>
		public float min = 40.0f, max = 50.0f;
	
		void Start ()
		{
				animator = GetComponent <Animator> ();
				finalBoss = GameObject.Find ("realBody");
		}
		/// <summary>
		/// Starts the up-down cycle after a random delay instead of at once.
		/// </summary>
		void upQl ()
		{
				Invoke ("dispararUpDown", Random.Range (min, max));
	
		}
		/// <summary>
		/// upDown and mGirar only raise flags; FixedUpdate acts on them in the next physics step.
		/// </summary>
		void upDown ()
		{
				activarUD = true;
		}
		void mGirar ()
		{
				activarGR = true;
		}
	
		void Update ()
		{
				
		}

		void FixedUpdate ()
		{
				if (activarUD) {
						dispararUpDown ();
						activarUD = false;
				}
				if (activarGR) {
						dispararGirar ();
						activarGR = false;
				}
				// uping and giring stop the same animation from starting again before arribaDown
				// resets it after the clip length. uping keeps girar from starting over upDown;
				// when both shots start in the same step, girar plays and arribaDown clears both.
				if (!uping && miniShotsGirar && !giring) {
						animator.SetBool ("girar", true);
						Invoke ("arribaDown", girar.length);
						giring = true;
				}
				if (!miniShotsGirar && shotsMiniShots && !uping) {
						animator.SetBool ("upDown", true);
						Invoke ("arribaDown", upDownc.length);
						uping = true;
				}
				// Any yaw on the boss other than 0 turns trans to 180; yaw 0 turns it to 0.
				if (finalBoss.transform.eulerAngles.y != 0) {
						trans.transform.eulerAngles = new Vector3 (trans.transform.eulerAngles.x, 180, trans.transform.eulerAngles.z);
				} else {
						trans.transform.eulerAngles = new Vector3 (trans.transform.eulerAngles.x, 0, trans.transform.eulerAngles.z);
				}
				Vector3 posNoZ = trans.transform.position;
				// Using the boss's own z leaves targetDirection with only x and y.
				posNoZ.z = finalBoss.transform.position.z;
	
				Vector3 targetDirection = (finalBoss.transform.position - posNoZ);
	
				// Speed grows with distance: 2 units away gives 10 units per second, scaled by
				// deltaTime. Lerp by velocidadSeguimiento then blends from staying put (0) to
				// landing on target plus offset (1).
				interpVelocity = targetDirection.magnitude * 5;
				targetPos = trans.transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime); 
				trans.transform.position = Vector3.Lerp (trans.transform.position, targetPos + offset, velocidadSeguimiento);
		
		}
		void arribaDown ()
		{
				animator.SetBool ("upDown", false);
				animator.SetBool ("girar", false);
				shotsMiniShots = false;
				miniShotsGirar = false;
				uping = false;
				giring = false;
		
		}
		void dispararUpDown ()
		{
				shotsMiniShots = true;
				// Each call schedules the next, so once started, shots repeat every min to max
				// seconds.
				Invoke ("dispararUpDown", Random.Range (min, max));
		}
		void dispararGirar ()
		{
				miniShotsGirar = true;
				Invoke ("dispararGirar", Random.Range (min, max));
		}
}
