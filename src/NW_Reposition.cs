/*
 * After the first frame ends, pins this object to the camera's top-left viewport corner. It uses
 * its local z as the world depth.
 */
using UnityEngine;
using System.Collections;

public class NW_Reposition : MonoBehaviour
{

    public Camera cam;

    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        Vector3 pos = cam.ViewportToWorldPoint(new Vector3(0, 1, 0));
        pos.z = transform.localPosition.z;
        transform.position = pos;
    }
}
