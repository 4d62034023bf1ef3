/*
 * Runs the player's dash. Each frame Update checks, while the character is grounded and not
 * clashing or transforming, for a double arrow tap, the R key or the "dash" button; on a hit it
 * starts the dash animation, shadows and dust and sets nume to 1. While nume is 1, switchDash
 * pushes the Rigidbody at velo toward where the character faces. detener, invoked after the dash
 * clip's length, sets nume back to 0 and keeps a fifth of the horizontal speed. idefBoss turns 1 a
 * second after Start if a boss machine exists, and then kamehaming also pauses the push.
 */
using System;
using UnityEngine;
using selverel.control;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class Boundary
{
		public float xMin, xMax, zMin, zMax;
}
public class doCombo : MonoBehaviour
{

		public Boundary boundary;
		Animator animator;
		public AnimationClip dashClip;
		public Rigidbody warr;
		/// <summary>
		/// Dash state read by Update and switchDash: 0 means ready for a new dash, 1 means a dash
		/// is running.
		/// </summary>
		public int nume;
		public int idefBoss;
		warrior warior;
		[HideInInspector]
		saludWarrior salud;
		/// <summary>
		/// Two right-arrow presses, each within 0.2 s of the one before, fire this combo; Dash2
		/// does the same with the left arrow.
		/// </summary>
		comboSystem Dash = new comboSystem (
		new KeyCode[]  {
				KeyCode.RightArrow,
				KeyCode.RightArrow
		}
		);
		comboSystem Dash2 = new comboSystem (
		new KeyCode[]  {
				KeyCode.LeftArrow,
				KeyCode.LeftArrow
		}
		);
		/// <summary>
		/// rageOfSparta and inferno are checked by combosPruebas, which only prints a message.
		/// </summary>
		comboSystem rageOfSparta = new comboSystem (
		new KeyCode[]  {
				KeyCode.DownArrow,
				KeyCode.RightArrow,
				KeyCode.S
		}
		);
		comboSystem inferno = new comboSystem (
		new KeyCode[]  {
				KeyCode.DownArrow,
				KeyCode.DownArrow,
				KeyCode.S
		}
		);
		public float velo = 3.50f;
	
		// Use this for initialization
		void Start ()
		{
				salud = GetComponent <saludWarrior> ();
				animator = GetComponent <Animator> ();
				warr = GetComponent <Rigidbody> ();
				warior = GetComponent <warrior> ();
				// idefBoss stays 0 until findBoss runs one second from now.
				Invoke ("findBoss", 1.0f);			
			

		}

		void findBoss ()
		{
				if (stateMachineBoss.bossMachine) {
						idefBoss = 1;
				}
		}
		void getPolvs ()
		{
		
				GameObject po = warior.getpolvos ();
				if (po == null)
						return;
				
				po.transform.position = transform.position;
				// rotation.y is a quaternion component, which is 0 when there is no yaw, so the
				// dust is turned 180 degrees when the character faces 0.
				if (transform.rotation.y == 0) {
						po.transform.eulerAngles = new Vector2 (0, 180.0f);
				} else {
						po.transform.eulerAngles = new Vector2 (0, 0);
				}
				po.SetActive (true);
		}
		void switchDash (int number = 0)
		{

				switch (number) {
				case 0:
					
						break;
						
				case 1:
						if (!warior.choque && !salud.golpeado) {
			
								// A yaw of exactly 0 dashes toward +x; any other yaw dashes toward
								// -x.
								if (transform.eulerAngles.y == 0) {
						
										warior.velocidad = velo;
										warr.velocity = new Vector2 (velo, warr.velocity.y);

										// Holding the opposite direction ends the dash at once:
										// the pending detener is cancelled so it cannot fire a
										// second time.
										if (Input.GetKey (KeyCode.LeftArrow) || CrossPlatformInputManager.GetAxis ("Horizontal") < 0.0f) {
												CancelInvoke ("detener");
												animator.SetTrigger ("normalidad");
												detener ();
										
										}
								} else {
					
										warior.velocidad = -velo;
										warr.velocity = new Vector2 (-velo, warr.velocity.y);
										if (Input.GetKey (KeyCode.RightArrow) || CrossPlatformInputManager.GetAxis ("Horizontal") > 0.0f) {
												CancelInvoke ("detener");
												animator.SetTrigger ("normalidad");
												detener ();
										}
								}	
						}
			 
						else {
								// When hit or clashing the dash ends: the horizontal speed drops
								// to zero while vertical is kept.
								warr.velocity = new Vector2 (warr.velocity.x * 0, warr.velocity.y);
								nume = 0;
						}
						break;

			
				}

		}

		void detener ()
		{
				nume = 0;
				// With velo 3.5 this leaves 0.7 units per second of horizontal speed.
				warr.velocity = new Vector2 (warr.velocity.x * 0.2f, warr.velocity.y);
	
	
	
		}
	
		void Update ()
		{
				if (nume == 0) {
						if (warior.ensuelo && !warior.choque && !warior.transformation) {
								if (Dash.check () || Dash2.check () || Input.GetKeyDown (KeyCode.R) || CrossPlatformInputManager.GetButtonDown ("dash")) {
										// Cancelling first stops an older timer from a previous
										// dash cutting this dash's shadows short. sombrasOff then
										// cancels the warrior's crearShadow invokes after 0.9 s.
										CancelInvoke ("sombrasOff");
										warior.crearShadow ();
										Invoke ("sombrasOff", 0.9f);
										getPolvs ();
										// dashPunch is cleared so that only a punch pressed during
										// this dash, while nume is 1, sets it.
										animator.SetBool ("dashPunch", false);
										animator.SetTrigger ("dash");
										nume = 1;
					
										// The dash lasts as long as dashClip plays, unless it is
										// ended early.
										Invoke ("detener", dashClip.length);

								}
						}
			
				}
	 
				if (nume == 1) {
						if ((Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.S)) || CrossPlatformInputManager.GetButtonDown ("combo") ) {
								animator.SetBool ("dashPunch", true);
						}
				}
		
				switch (idefBoss) {
				case 0:
						if (!warior.kameha) {
								switchDash (nume);
						}
						break;
						
				case 1:
						if (!warior.kameha && !warior.kamehaming) {
								switchDash (nume);
						}
						break;
			
				}
		}
		void sombrasOff ()
		{
				warior.CancelInvoke ("crearShadow");
		}
		void combosPruebas ()
		{
				if (rageOfSparta.check ()) {

						print ("Do Rage of Sparta!");

				}	
     
				if (inferno.check ()) {
	        
						print ("Infernal pain has gone!!");
	        
				}
		}

 
}
