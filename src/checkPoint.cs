/*
 * Handles trigger volumes the player enters. Depending on idEjecutor, a volume records a respawn
 * point and hops ahead, damages the player and returns them to the stored point, or shows the
 * victory screen once. The instance named "detector" is published as check, so other scripts can
 * rewrite its respawn coordinates.
 */
using UnityEngine;

public class checkPoint : MonoBehaviour 
{
	public static checkPoint check;
	public float[] posX;
	public float[] posY;
	public float posiX;
	public float posoY;
	public float posZ;
	public int veces;
	public int idEjecutor;//0 posiciona camara, 1 causa danho, 2 activa ventanas.
	public checkPoint checkPoin;
	public GameObject victoryScreen;
	bool finish;

	void Awake()
	{
		if(gameObject.name == "detector")
		{
			check = this;
		}
	}



    void OnTriggerEnter (Collider col)
    {
		switch (idEjecutor) 
		{
		case 0:
			if(col.tag == "Player")
			{
				// The respawn point is written onto the linked checkPoin, not onto this object, so
				// the volume that checkPoin points to reads it later in case 1.
				checkPoin.posiX = transform.position.x;
				checkPoin.posoY = transform.position.y;
				veces++;
				// Jumps this volume to its next waypoint. posX and posY need an entry at the
				// incremented veces, so the first pass reads index 1.
				transform.position = new Vector3(posX[veces], posY[veces], transform.position.z);
				healthBar.healthB.activarCheck("checkpoint");
			}
			break;
		case 1:
			if(col.tag == "Player")
			{
				warrior.Twarrior.velocidadZero();
				if(!warrior.Twarrior.salud.muerto)
				{
					warrior.Twarrior.salud.restarSalud(5f);
				}

				// Sends the player back to posiX/posoY/posZ, which a case 0 volume filled in if
				// its checkPoin points here.
				warrior.Twarrior.transform.position = new Vector3(posiX, posoY, posZ);
			}
			break;
		case 2:
			// finish latches, so only the first player entry activates the victory screen.
			if(!finish)
			{
				if(col.tag == "Player")
				{
					finish = true;
					victoryScreen.SetActive(true);
				}
			}
			break;
		}
    }

	public void comenzarOtrasVez()
	{
		// A null caidaLibre.cahida means no free-fall section is running. Otherwise the limits are
		// reset and the free-fall script is disabled before the player is repositioned.
		if(caidaLibre.cahida == null)
		{
			warrior.Twarrior.velocidadZero();
			warrior.Twarrior.transform.position = new Vector3(posiX, posoY, 0);
		}
		else
		{
			limites.Limits.minX = -7.8f;
			limites.Limits.maxY = 50f;
			limites.Limits.minZ = -6;
			limites.Limits.maxZ = 6;

			caidaLibre.cahida.enabled = false;
			warrior.Twarrior.transform.position = new Vector3(posiX, posoY, 0);
			transform.position = new Vector3(transform.position.x, -2.1f, transform.position.z);

		}
	}


}
