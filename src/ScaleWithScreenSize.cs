/*
 * Scales x and y to the aspect ratio times 1.335; 16:9 gives about 2.37.
 */
using UnityEngine;

public class ScaleWithScreenSize : MonoBehaviour
{
    void Start()
    {
        float scale = Screen.width / (float)Screen.height + (Screen.width / (float)Screen.height) * 0.335f;
        transform.localScale = new Vector3(scale, scale, 1);
    }
}
