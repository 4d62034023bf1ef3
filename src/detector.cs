/*
 * Trigger volume that reacts to a "Player"-tagged collider according to IdAction. It rewrites the
 * shared limits in limites.Limits, starts or ends the free-fall section, enables or disables
 * another script, or activates, hides or enables colliders on listed objects. Several cases
 * deactivate their own object, so they fire only once.
 */
using UnityEngine;

public class detector : MonoBehaviour 
{
	public int IdAction;//0 limites de position, 1 posiciona cams, 2 termina niveles, 3 manipula limites cam boss
	public GameObject objeto;
	public GameObject objeto2;
	public caidaLibre script;
	public MonoBehaviour scriptManipular;


	public GameObject[] objetos;
	public GameObject[] objetosToHide;
	public float limiteMinX = -100f;
	public float limiteMaxX = 100f;
	public float limiteMinZ = 0.08f;
	public float limiteMaxZ = 1.7f;
	public bool stopCam;

	void OnTriggerEnter(Collider collider)
	{
		switch (IdAction) 
		{
		case 0:
			if(collider.tag == "Player")
			{
				// Case 0 only changes the depth limits.
				limites.Limits.maxZ = limiteMaxZ;
				limites.Limits.minZ = limiteMinZ;
				gameObject.SetActive(false);
			}
			break;

		case 1:
			if(collider.tag == "Player")
			{
				limites.Limits.maxZ = limiteMaxZ;
				limites.Limits.minZ = limiteMinZ;
				limites.Limits.minX = limiteMinX;
				limites.Limits.maxX = limiteMaxX;
				// Starts the free fall. objeto is moved onto the player and objeto2 is dropped to
				// y -97.1 before the free-fall script is enabled.
				objeto.transform.position = warrior.Twarrior.transform.position;
				objeto2.transform.position = new Vector3(objeto2.transform.position.x, -97.1f, objeto2.transform.position.z);
				script.enabled = true;
			}
			break;
		case 2:
			if(collider.tag == "Player")
			{
				limites.Limits.maxZ = limiteMaxZ;
				limites.Limits.minZ = limiteMinZ;
				limites.Limits.minX = limiteMinX;
				limites.Limits.maxX = limiteMaxX;
				objeto.transform.position = warrior.Twarrior.transform.position;
				script.enabled = false;
				// Moves the respawn point to the landing area, at x 18.38 and y -89.
				checkPoint.check.posoY = -89;
				checkPoint.check.posiX = 18.38f;
				caidaLibre.cahida.gameObject.SetActive(false);
				// The free-fall object is deactivated through the static reference before that
				// reference is cleared. A null cahida then sends checkPoint.comenzarOtrasVez down
				// its plain respawn branch.
				caidaLibre.cahida = null;
				gameObject.SetActive(false);
			}
			break;
		// Cases 3 to 5 leave this object active, so they reapply on every entry.
		case 3:
			if(collider.tag == "Player")
			{
				limites.Limits.maxZ = limiteMaxZ;
				limites.Limits.minZ = limiteMinZ;
				limites.Limits.maxX = limiteMaxX;
				limites.Limits.minX = limiteMinX;

			}
			break;
		case 4:
			if(collider.tag == "Player")
			{
				limites.Limits.maxZ = limiteMaxZ;
				limites.Limits.minZ = limiteMinZ;
				scriptManipular.enabled = true;
			}
			break;
		case 5:
			if(collider.tag == "Player")
			{
				limites.Limits.maxZ = limiteMaxZ;
				limites.Limits.minZ = limiteMinZ;
				scriptManipular.enabled = false;
			}
			break;

		case 6:
			if(collider.tag == "Player")
			{

				limites.Limits.minX = limiteMinX;
				limites.Limits.maxX = limiteMaxX;

				for(int a = 0; a < objetos.Length; a++)
				{
					objetos[a].SetActive(true);
				}

				for(int b = 0; b < objetosToHide.Length; b++)
				{
					objetosToHide[b].SetActive(false);
				}

				gameObject.SetActive(false);

				// stopCam additionally switches the camera to target mode 1.
				if(stopCam)
				{
					camara.cama.idPositionTarget = 1;
				}
			}
			break;
		case 7:
			if(collider.tag == "Player")
			{
				for(int a = 0; a < objetos.Length; a++)
				{
					objetos[a].SetActive(true);
				}
				
				gameObject.SetActive(false);
			}
			break;
		case 8:
			if(collider.tag == "Player")
			{
				for(int a = 0; a < objetos.Length; a++)
				{
					// Every entry in objetos needs a BoxCollider for this case.
					objetos[a].GetComponent<BoxCollider>().enabled = true;
				}
				gameObject.SetActive(false);
			}
			break;
		}
    }

	void OnDisable()
	{
		enabled = false;
		return;
	}


}
