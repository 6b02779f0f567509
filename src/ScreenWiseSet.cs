/*
 * Sets orthographic size to 75/aspect, which keeps the half-width at 75 units.
 */
using UnityEngine;

public class ScreenWiseSet : MonoBehaviour
{
    void Start()
    {
        transform.GetComponent<Camera>().orthographicSize = 75 / (Screen.width / (float)Screen.height);
    }
}
