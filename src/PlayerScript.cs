/*
 * Handles the player's crash. Entering a trigger tagged ObstacleVehicle ends the game through
 * GameManager and then shows the wreck. It disables lane input, stops the player's tweens and
 * audio, and halts the police car's script. It then plays the blast and smoke at the midpoint of
 * the two cars, tilts the other car away from the player and fades both sprites to grey over two
 * seconds.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using DG.Tweening;



public class PlayerScript : MonoBehaviour
{

	public ParticleSystem blastParticle;

	public ParticleSystem onBlastSmokeParticle;

	public InputManager inputScript;

	public Transform policeCar;



	void  OnTriggerEnter2D(Collider2D coll)

	{

		if(coll.tag.Equals("ObstacleVehicle"))

		{

			GameManager.Instance.GameOver ();



			// Midpoint of the two cars, used to place both particle systems.
			Vector3 blastVector3 = Vector3.Lerp(transform.position, coll.transform.position,0.5f);



			inputScript.Action_OffAllInputCollider();

			transform.DOKill ();

			AudioSource[] ar = transform.GetComponents<AudioSource> ();

			foreach (AudioSource a in ar) {

				a.enabled = false;

			}



			policeCar.DOKill();

			policeCar.GetComponent<PoliceCarMove>().StopAllCoroutines();

			policeCar.GetComponent<PoliceCarMove>().enabled = false;





			blastParticle.transform.position = blastVector3;

			blastParticle.Play ();





			if (coll.transform.localPosition.x > transform.localPosition.x)

			{

				coll.transform.DORotate (new Vector3(0,0,20), 0.2f);



			} else {

				coll.transform.DORotate (new Vector3(0,0,-20), 0.2f);

			}





			onBlastSmokeParticle.Play ();

			GetComponent<PlayerSelectionCar>().SetActiveFalseAllParticle();

			onBlastSmokeParticle.transform.position = blastVector3;



			GetComponent<SpriteRenderer> ().DOColor (new Color(0.6f,0.6f,0.6f,1),2);

			coll.gameObject.GetComponent<SpriteRenderer> ().DOColor (new Color (0.6f, 0.6f, 0.6f, 1), 2);



		}

	}

}
