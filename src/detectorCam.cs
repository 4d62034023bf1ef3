/*
 * Trigger that advances an arena sequence each time the player enters. It sets the camera target
 * mode, stores its own x as checkPoint.check's respawn x, jumps to the next posX/posY waypoint,
 * and has scennariosToDo spawn enemies. idAction steps from 0 to 3. Stage 3 spawns special enemies
 * and wakes the medium boss 15 seconds later.
 */
using UnityEngine;

public class detectorCam : MonoBehaviour
{
	public int idAction;
	public float[] posX;
	public float[] posY;
	public float positionX;
	public float positionY;

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			camara.cama.idPositionTarget = 1;
			checkPoint.check.posiX = transform.position.x;
			// Moves to waypoint 0 first. Stages 1 to 3 then override this with their own index, so
			// both arrays need four entries.
			transform.position = new Vector3(posX[0], posY[0], transform.position.z);
			switch (idAction) 
			{
			case 0:
				scennariosToDo.scenario.activarEnemigos();
				idAction = 1;
				break;
			case 1:
				transform.position = new Vector3(posX[1], posY[1], transform.position.z);
				scennariosToDo.scenario.activarEnemigos();
				scennariosToDo.scenario.enemigosDerrotados = 0;
				idAction = 2;
				break;
			case 2:
				transform.position = new Vector3(posX[2], posY[2], transform.position.z);
				scennariosToDo.scenario.activarEnemigos();
				scennariosToDo.scenario.enemigosDerrotados = 0;
				idAction = 3;
				break;
			case 3:
				// idAction stays at 3, so each further entry spawns special enemies and schedules
				// the boss again.
				transform.position = new Vector3(posX[3] + 100f, posY[3], transform.position.z);
				scennariosToDo.scenario.generarSpecialEnemies();
				this.Invoke("activarBossM", 15);
				break;
			}

		}
	}

	/// <summary>
	/// Re-enables the boss's animator and state machine, marks it alive and shows its life bar.
	/// </summary>
	void activarBossM()
	{
		scennariosToDo.scenario.mediumBoss.GetComponent<Animator>().enabled = true;;
		scennariosToDo.scenario.mediumBoss.GetComponent<stateMachineMediumBoss>().enabled = true;;
		scennariosToDo.scenario.mediumBoss.GetComponent<saludMediumBosses>().muerto = false;
		scennariosToDo.scenario.mediumBoss.GetComponent<saludMediumBosses>().barLife.SetActive(true);
	}
}
