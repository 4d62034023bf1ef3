/*
 * Boss state switcher shared through the static bossMachine. Each state is a MonoBehaviour;
 * activarEstado disables actualState and enables the new one. Start enters inicialState and
 * pre-creates two inactive kamePower instances, which getKamehas hands out. Update clamps the
 * position to limites.Limits each frame and raycasts down to set enSuelo.
 */
using UnityEngine;
using System.Collections.Generic;

public class stateMachineBoss : MonoBehaviour {
	
	public static stateMachineBoss bossMachine;
	public MonoBehaviour enemieFollow, inicialState, ataques, Avatido, comboSpecial, alejar, volar, superAtack, specialAtack;
	public MonoBehaviour actualState;
	public float comprobadorRadio;
	public LayerMask mascaraSuelo;
    RaycastHit hit;
	public bool enSuelo;
    public GameObject kamePower;
    [HideInInspector]
    public List<GameObject> kamehas;
    public Animator animator;
    private bool willGrow = true;
    public bool volando = false;
    public bool luchaPoderes;
    

    void Awake()
    {
        // Set in Awake so other scripts can read it from their Start.
        bossMachine = this;
        animator = GetComponent<Animator>();
    }

    // Use this for initialization
    void Start () {
		activarEstado(inicialState);
        poolObject.Current.poderesAmount();
        crearPoderes();
        estadoJuego.estJuego.sonido.volume = 0.5f;
	}

    public void crearPoderes()
    {
        //creamos una lista especial 
        kamehas = new List<GameObject>();

        //aqui activaremos la cantidad de kamehas que queremos en el juego
        for (int i = 0; i < 2; i++)
        {
            GameObject newKame = Instantiate(kamePower);
            newKame.SetActive(false);
            kamehas.Add(newKame);

        }
    }

    public GameObject getKamehas()
    {
        for(int i = 0; i < kamehas.Count; i++)
        {
            if (!kamehas[i].activeInHierarchy)
            {
                return kamehas[i];
            }
        }
        // willGrow is private and stays true, so a full pool adds a fresh instance instead of
        // returning null. That new instance is returned without being deactivated.
        if (willGrow)
        {
            GameObject newKame = Instantiate(kamePower);
            kamehas.Add(newKame);
            return newKame;
        }
        return null;
    }

    public void activarEstado(MonoBehaviour newState)
    {
        // actualState is null only on the first call.
        if (actualState != null)
        {
            actualState.enabled = false;
        }
        actualState = newState;
        actualState.enabled = true;
    }

    void Update()
    {
        // The lower y bound is fixed at -6 rather than taken from limites.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, limites.Limits.minX, limites.Limits.maxX),
            Mathf.Clamp(transform.position.y, -6f, limites.Limits.maxY),
            Mathf.Clamp(transform.position.z, limites.Limits.minZ, limites.Limits.maxZ));
        enSuelo = detectarSuelo();
        animator.SetBool("suelo",enSuelo);
    }

    bool detectarSuelo()
    {
        // The ray runs comprobadorRadio units along -transform.up, so it tilts with the boss.
        return Physics.Raycast(transform.position, -transform.up, comprobadorRadio, mascaraSuelo);
    }

}
