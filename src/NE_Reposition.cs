/*
 * On Awake, moves this object to the camera's top-right viewport corner while keeping its own
 * world z.
 */
using UnityEngine;

public class NE_Reposition : MonoBehaviour
{

    public Camera cam;

    void Awake()
    {
        Vector3 pos = cam.ViewportToWorldPoint(new Vector3(1, 1, 0));
        pos.z = transform.position.z;
        transform.position = pos;
    }

}
