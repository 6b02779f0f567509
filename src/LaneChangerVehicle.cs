/*
 * Makes an obstacle car slide sideways to a fixed local x once the score passes a threshold. Each
 * time it comes into view with GameManager's Score above after_This_Score_CarChange_TheLane, it
 * waits 0.7 to 1 s, then slides to moveFloatValForLane and tilts toward it and back. Leaving the
 * view resets it.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using DG.Tweening;

using UnityEngine.EventSystems;



public class LaneChangerVehicle : MonoBehaviour

{

	public GameManager gameManager_ScriptRefFor_ScoreChecking;



	public int after_This_Score_CarChange_TheLane = 1000;



	[Space(20)]



	public float moveFloatValForLane = 12.5f;



	Vector3 currentLP;



	void Start()

	{

		currentLP = transform.localPosition;

		// Found by tag at start, so the scene needs an object tagged GameController that carries a
		// GameManager.
		gameManager_ScriptRefFor_ScoreChecking = GameObject.FindWithTag ("GameController").GetComponent<GameManager> ();

	}



	void OnBecameVisible()

	{

		if (gameManager_ScriptRefFor_ScoreChecking.Score > after_This_Score_CarChange_TheLane) 

		{

			StartCoroutine (ChangeLaneCoroutine ());



		}

	}



	void OnBecameInvisible()

	{

		// Back to its start when it leaves the view, so each pass starts in its own lane; a slide
		// still waiting or running is stopped first.
		StopAllCoroutines();
		transform.DOKill(true);
		transform.localPosition = currentLP;





	}



	IEnumerator ChangeLaneCoroutine()

	{

		yield return new WaitForSeconds(Random.Range(0.7f,1.0f));

		yield return new WaitForEndOfFrame ();

		transform.DOLocalMoveX (moveFloatValForLane, 0.5f);

		// Compares the world x, read just after the slide starts, against the local target. A car
		// left of the target tilts to -20 degrees.
		if (transform.position.x < moveFloatValForLane) 

		{

			transform.DORotate (new Vector3(0,0,-20), 0.2f).OnComplete(()=>

			{

				transform.DORotate (new Vector3(0,0,0), 0.2f);

			});



		} else 

		{

			transform.DORotate (new Vector3(0,0,20), 0.2f).OnComplete(()=>

			{

				transform.DORotate (new Vector3 (0, 0, 0), 0.2f);

			});



		}



	}



}
