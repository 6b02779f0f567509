/*
 * Runs a callback after a delay in scaled game time. The waiting happens in a coroutine on one
 * host object, which is created on first use.
 */
using UnityEngine;
using System.Collections;
using System;

public class CallbackDelay : MonoBehaviour
{
    static CallbackDelay instance;
    public static CallbackDelay Instance
    {
        get
        {
            // Unity's null check is also true for a destroyed instance, so the next access
            // recreates it.
            if (instance == null)
            {
                GameObject obj = new GameObject("CB_Delay");
                instance = obj.AddComponent<CallbackDelay>();
            }
            return instance;
        }
    }

    public void CallAndDelay(float delay, Action action)
    {
        StartCoroutine(CallAndDelayCoroutine(delay, action));
    }

    IEnumerator CallAndDelayCoroutine(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        if (action != null)
        {
            action();
        }
    }
}
