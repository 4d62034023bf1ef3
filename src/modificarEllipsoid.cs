/*
 * Ties the power-ball object and its particle emitter to this component's enabled state.
 */
using UnityEngine;

public class modificarEllipsoid : MonoBehaviour {

EllipsoidParticleEmitter elipsoid;
public GameObject bolaPoder;


	void Awake () {
			elipsoid=bolaPoder.GetComponent<EllipsoidParticleEmitter>();
	}

	void	OnEnable () {

		bolaPoder.SetActive(true);
		elipsoid.emit=true;
	}

	/// <summary>
	/// Stops emission, then disables the component after 1 s, and OnDisable then hides the ball.
	/// </summary>
	public void deshabilitarParticulas(){
		elipsoid.emit=false;
		Invoke("desactivar",1f);
	}

	void desactivar(){
		enabled=false;
	}

	void OnDisable () {
	bolaPoder.SetActive(false);
	}

}
