/*
 * Each time it is enabled, gives cuerpo a one-off impulse of (±FX, FY) and disables itself after
 * tiempo seconds.
 */
using UnityEngine;

public class badAtack : MonoBehaviour {

    public Rigidbody cuerpo;
    public float FX = 2;
    public float FY;
    public float tiempo = 1;

    void OnEnable()
    {
        // A zero y component of the rotation quaternion pushes +FX; any other value pushes -FX.
        if(cuerpo.rotation.y == 0)
        {
            cuerpo.AddForce(new Vector2(FX,FY), ForceMode.Impulse);
        }
        else
        {
            cuerpo.AddForce(new Vector2(-FX, FY), ForceMode.Impulse);
        }
        Invoke("desactivar", tiempo);
    }

    void desactivar()
    {
        enabled = false;
    }

    void OnDisable()
    {
        CancelInvoke();
    }
}
