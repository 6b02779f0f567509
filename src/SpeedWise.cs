/*
 * Moves an object upward while it is visible and snaps it back to its start while not, and freezes
 * both during a pause.
 */
using UnityEngine;



public class SpeedWise : MonoBehaviour

{

	public float speed=2;



	private Vector3 startingLP;

	private bool isRun=false;



	// Use this for initialization

	void Start ()

	{

		startingLP = transform.localPosition;

	}



	void OnBecameVisible()

	{

		isRun = true;



	}



	void OnBecameInvisible()

	{

		isRun = false;



	}



	// Update is called once per frame

	void LateUpdate () 

	{

		if (!GameManager.isGamePause)

		{

			if (isRun) {

				// Subtracting Vector3.down moves the object up, so with speed 2 it rises 0.2 units
				// per frame.
				transform.localPosition -= Vector3.down * speed*0.1f;



			} else 

			{

				transform.localPosition = startingLP;



			}



		}

	}

}
