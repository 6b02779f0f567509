/*
 * After the first frame ends, pins this object to the camera's bottom-right viewport corner. It
 * uses its local z as the world depth.
 */
using UnityEngine;
using System.Collections;

public class SE_Reposition : MonoBehaviour
{

    public Camera cam;

    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        Vector3 pos = cam.ViewportToWorldPoint(new Vector3(1, 0, 0));
        pos.z = transform.localPosition.z;
        transform.position = pos;
    }
}
