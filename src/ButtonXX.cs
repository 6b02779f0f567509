/*
 * Makes a clicked object act as a button. It grows by Scale while pressed and snaps back on
 * release. It fires invoke only when released over it.
 */
using UnityEngine;
using UnityEngine.Events;

public class ButtonXX : MonoBehaviour
{
    public UnityEvent invoke;
    private Transform _tran;
    public Vector3 Scale;
    private Vector3 defaultScale;

    private void Start()
    {
        defaultScale = transform.localScale;
        _tran = transform;
    }
    void OnMouseDown()
    {

        _tran.localScale += Scale;
    }
    void OnMouseUp()
    {
        
        _tran.localScale = defaultScale;
    }
    void OnMouseUpAsButton()
    {
        transform.localScale = defaultScale;
        
        invoke.Invoke();
    }
}
