/*
 * Moves the player car between four lanes when Action_Line1 to Action_Line4 are called. A move
 * starts only when the chosen lane differs from the last one. It kills running tweens on the
 * player, slides to the lane's local x with a duration scaled by distance, and tilts the car
 * toward the move and back while raising the engine pitch. Action_OffAllInputCollider disables the
 * lane colliders after a crash.
 */
using UnityEngine;

using DG.Tweening;



public class InputManager : MonoBehaviour

{

	public Transform Player;

	public Transform Line1;

	public Transform Line2;

	public Transform Line3;

	public Transform Line4;



    public AudioSource playerAudioSource;



	public float moveSpeed=10f;

	public int currentLane = 2;

	/// <summary>
	/// Updated only in RotatePlayer, after the slide starts. It is used both to skip repeated taps
	/// and to choose the tilt direction.
	/// </summary>
	private int lastLane = 2;



    public void Action_OffAllInputCollider()

    {

        Line1.GetComponent<BoxCollider2D>().enabled = false;

        Line2.GetComponent<BoxCollider2D>().enabled = false;

        Line3.GetComponent<BoxCollider2D>().enabled = false;

        Line4.GetComponent<BoxCollider2D>().enabled = false;

    }



	public void Action_Line1()

	{

		currentLane = 1;

		if (lastLane != currentLane) {

			MovePlayerCar (1);

		}

	}



	public void Action_Line2()

	{

		currentLane = 2;

		if (lastLane != currentLane) 

		{

			MovePlayerCar (2);

		}

	}



	public void Action_Line3()

	{

		currentLane = 3;

		if (lastLane != currentLane) 

		{

			MovePlayerCar (3);

		}

	}



	public void Action_Line4()

	{

		currentLane = 4;

		if (lastLane != currentLane)

		{

			MovePlayerCar (4);

		}

	}





	void Update () 

	{

	}



	void MovePlayerCar(int index)

	{

		// Kills both the slide and any tilt, so a new tap takes over in the middle of a move.
		Player.DOKill ();



		switch (index) {

		case 1:

                // Duration is moveSpeed times 0.005 per unit, so with moveSpeed 10 a 25 unit move
                // takes 10 × 0.125 = 1.25 s.
                float t1 = Mathf.Abs((Line1.localPosition.x - Player.localPosition.x)) * 0.005f;

                Player.DOLocalMoveX (Line1.localPosition.x, moveSpeed * t1);

                RotatePlayer(t1);

				break;



		case 2:

                float t2 = Mathf.Abs((Line2.localPosition.x - Player.localPosition.x)) *0.005f;

                Player.DOLocalMoveX (Line2.localPosition.x, moveSpeed * t2);

                RotatePlayer(t2);

                break;



		case 3:

                float t3 = Mathf.Abs((Line3.localPosition.x - Player.localPosition.x)) * 0.005f;

                Player.DOLocalMoveX (Line3.localPosition.x, moveSpeed * t3);

                RotatePlayer(t3);

                break;



		case 4:

                float t4 = Mathf.Abs((Line4.localPosition.x - Player.localPosition.x)) * 0.005f;

                Player.DOLocalMoveX (Line4.localPosition.x, moveSpeed * t4);

                RotatePlayer(t4);

                break;

		} 

	}

    void RotatePlayer(float tm)

    {
        playerAudioSource.pitch = 1.2f;

        // Moving to a higher lane number tilts to -20 degrees and to a lower one tilts to 20. Each
        // half of the tilt takes half the slide time, so the car is level as it arrives.
        if (currentLane > lastLane)

        {

            Player.DORotate(new Vector3(0, 0, -20), (moveSpeed * tm) * 0.5f).OnComplete(() =>

            {

                Player.DORotate(new Vector3(0, 0, 0), (moveSpeed * tm) * 0.5f);
                // Pitch goes back to 1.0 when the first half of the tilt completes.
                playerAudioSource.pitch = 1.0f;

            });

        }

        else

        {

            Player.DORotate(new Vector3(0, 0, 20), (moveSpeed * tm) * 0.5f).OnComplete(() =>

            {

                Player.DORotate(new Vector3(0, 0, 0), (moveSpeed * tm) * 0.5f);
                playerAudioSource.pitch = 1.0f;

            });

        }

        lastLane = currentLane;

    }

}
