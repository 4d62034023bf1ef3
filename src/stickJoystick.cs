using UnityEngine;
using UnityEngine.EventSystems;
public class stickJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler {

    private Vector3 initialPos;//posicion inicial del joystick, que corresponde a la posicion inicial de este objeto stick con su script

    void OnEnable ()
    {
        //guardar posicion inicial
        initialPos = GetComponent<RectTransform>().anchoredPosition;//obtener la posicion de este objeto
    }

    //este evento llama cuando el dedo se desliza por el boton... este script va en el objeto stick del joystick
    public void OnDrag(PointerEventData data)
    {
        // Drag positions are in screen pixels. Setting the world position this way matches the
        // finger only on an overlay canvas.
        transform.position = new Vector3(data.position.x, data.position.y, transform.position.z);//cada vez que se desplaza el dedo por el boton, el stick se desplaza al dedo. 
    }
    //cuando se levanta el dedo del boton del joystick
    public void OnPointerUp(PointerEventData data)
    {
        GetComponent<RectTransform>().anchoredPosition = initialPos;//el objeto vuelve a su posicion inicial
    }
    //cuando se presiona el joystick
    public void OnPointerDown(PointerEventData data)
    {
        // Moves the stick under the finger at once, before any drag event arrives.
        OnDrag(data);//al presionar por primera vez el objeto va en la posicion donde hice click
    }
}
