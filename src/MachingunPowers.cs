/*
 * Drives a projectile that spawns at a random offset from its placed position and moves at a fixed
 * velocity. When it touches a trigger tagged "Player" or "suelo", it spawns the explotion prefab
 * and destroys itself. Awake caches the Rigidbody before OnEnable needs it.
 */
using UnityEngine;

public class MachingunPowers : MonoBehaviour {

    public float posX = 1f;
    public float posY = 1f;
    public float posZ = 0.5f;
    public float velocidadX;
    public float velocidadY = -2;
    public GameObject explotion;
    private Rigidbody cuerpo;
    private Renderer[] renderers;
    public float danhoWarrior = 0.3f;

    void Awake()
    {
        // Every child renderer goes to the "warrior" sorting layer, so the projectile draws on
        // that layer.
        renderers = GetComponentsInChildren<Renderer>();
        cuerpo = GetComponent<Rigidbody>();
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].sortingLayerName = "warrior";
        }
    }

    void OnEnable()
    {
        // Each enable shifts the position by up to ±posX, ±posY and ±posZ; with the defaults, an
        // object placed at x=3 ends up somewhere in [2,4].
        transform.position = new Vector3(transform.position.x + Random.Range(-posX, posX),
                transform.position.y + Random.Range(-posY,posY ),
                transform.position.z + Random.Range(-posZ, posZ));
        cuerpo.velocity = new Vector2(velocidadX, velocidadY);
    }
	
	void OnTriggerEnter(Collider coll)
    {

        // Triggers with any other tag are ignored, and the projectile keeps flying.
        if (coll.tag == "Player" || coll.tag == "suelo")
        {
            Instantiate(explotion, transform.position, Quaternion.identity);
            // Only a hit on the Player damages the warrior; both explode.
            if (coll.tag == "Player")
                warrior.Twarrior.salud.restarSalud(danhoWarrior);
            Destroy(gameObject);
            return;
        }
    }
}
