/*
 * Scrolls a background: while enMovimento is set, the object follows the main camera's x position
 * and shifts its texture offset over time, and the handlers below turn that flag on or off.
 */
using UnityEngine;

public class scroll2 : MonoBehaviour {
	public float velocidad;
	public bool enMovimento,iniciarMovimiento;
	public Transform objetoSiguiendo;
	public Renderer mate;
	private GameObject nave;
	private int contar;
		void Awake () {
		if(iniciarMovimiento)
		{
			personajeEmpiezaACorrer();
		}
		mate=GetComponent<Renderer>();
		objetoSiguiendo=Camera.main.transform;

	}
	void bloquesTocados(Notification notificacion)
	{

	}
	void caminando(Notification notificacion)
	{
		enMovimento=true;
	}
	void personajeHaMuerto()
	{
		enMovimento=false;
	}

	void personajeEmpiezaACorrer()
	{
		enMovimento=true;
	}
	// Update is called once per frame
	void Update () {

		if(enMovimento)
		{

			transform.position = new Vector3(objetoSiguiendo.position.x, transform.position.y, transform.position.z);
			// The offset wraps into 0 to 1, e.g. Time.time 2.5 with velocidad 0.5 gives 1.25 % 1 =
			// 0.25.
			mate.material.mainTextureOffset=new Vector2(Time.time*velocidad%1,0);
		}else{
			
			enMovimento=false;
		}
	}

}
