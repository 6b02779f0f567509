/*
 * Runs one play session. LateUpdate adds 10 points every scoreTickInterval seconds of fixed time
 * while the game is started and not paused. Each tick pads and shows the score, raises the pooled
 * and road speeds at growing score steps, moves the chequered lane markers, and sets the side and
 * backward vehicle spawn flags on IdleLaneDetector. Other scripts read the static Instance and
 * isGamePause, so a pause here also freezes SpeedWise movement and parks the purchase popup.
 * GameOver stops scoring, adds the run to the stored total, writes a new best score and shows the
 * game over popup through delayed callbacks, while restart and home load scenes.
 */
using UnityEngine;



using UnityEngine.SceneManagement;



public class GameManager : MonoBehaviour

{

	/// <summary>
	/// Set by the first GameManager to wake, and a later one leaves it unchanged. PlayerScript
	/// calls GameOver through it.
	/// </summary>
	public static GameManager Instance;



	public RoadMovePoolling roadScript;

	public PoolingScriptList poolerScript;

	public PoliceCarMove policeCarScript;

	public GameObject ObstacleCarParent;

	public GameObject GamePauseScreenPopup;

	public GameObject BBG;

	public GameObject GameOverScreenPopUp;

	public Transform WhiteChexLane;

	public Transform YellowChexLane;

    public GameObject bbgAnimation;
    public IdleLaneDetector sideAndBackwardVehicleScript;
    public AudioClip carBlastClip;

    [Space(20)]
	public bool isGameStart=false;



    [Space(20)]
    public float speedMantainer = 0.2f;

    /// <summary>
    /// Seconds of fixed time between score ticks, so with 0.3 the score grows by 10 about every 0.3
    /// s.
    /// </summary>
    private float scoreTickInterval = 0.3f;



    public TextMesh ScoreText;

	public TextMesh bestScoreText;

	public TextMesh scoreTextInGameOver;

	public TextMesh bestScoreTextInGameOver;

	public int Score;

	public int hScore;

	/// <summary>
	/// Score at which speed next rises. After each rise it grows by its starting value, so with 100
	/// the rises fall at 100, 200, 300 and so on.
	/// </summary>
	public int speedIcreaseScoreInterval=100;

    /// <summary>
    /// Static, so the count carries over when the scene reloads. An interstitial is shown on every
    /// second game over.
    /// </summary>
    public static int adsCounter = 1;

    /// <summary>
    /// Set by a score tick once Score passes hScore, and read by GameOver.
    /// </summary>
    private bool isHighScore=false;

	private float tempFixedTimeCount;

	private string scoreString;



	/// <summary>
	/// Starting value of speedIcreaseScoreInterval, added back to it after each speed rise.
	/// </summary>
	private int tempStoreSpeedIncScoInterval;



	/// <summary>
	/// Static flag that SpeedWise and InformPopUpToPurchase read. OnDisable clears it so a reloaded
	/// scene does not start paused.
	/// </summary>
	public static bool isGamePause=false;



	void Awake()

	{

		if (Instance == null)

			Instance = this;



		isGameStart = true;



		if (!PlayerPrefs.HasKey("hscore"))

		{

			PlayerPrefs.SetInt("hscore",0);

			PlayerPrefs.Save ();

		}



		hScore = PlayerPrefs.GetInt("hscore",0);

		bestScoreText.text = stringTextFormatingAsScore(PlayerPrefs.GetInt("hscore",0));



		tempStoreSpeedIncScoInterval = speedIcreaseScoreInterval;



        // Gives BBGAnim a callback that deactivates bbgAnimation.
        bbgAnimation.GetComponent<BBGAnim>().SingleWay(true, () => bbgAnimation.SetActive(false));
    }

    private void OnDisable()
    {
        isGamePause = false;
    }
    public void Action_HomeScreen()

    {

        PlayButtonScrtipt.instance.PlayButton();

        SceneManager.LoadScene("MainScreen");

    }



    public void Action_PauseGame()

    {

        PlayButtonScrtipt.instance.PlayButton();

        // Raising the flag at once stops score ticks and SpeedWise movement, and the pause popup
        // appears only after a one second delay.
        isGamePause = true;

        BBG.SetActive(true);

        CallbackDelay.Instance.CallAndDelay(1f, () =>

        {

            GamePauseScreenPopup.SetActive(true);

        });

    }



    public void Action_ResumeGame()

    {

        PlayButtonScrtipt.instance.PlayButton();

        isGamePause = false;

        BBG.SetActive(false);

        GamePauseScreenPopup.SetActive(false);



    }



    void LateUpdate()

	{

        if (isGameStart)

        {

            if (!isGamePause)

            {

                // Example: with scoreTickInterval 0.3, a tick fires once fixed time has moved on more
                // than 0.3 s since the previous tick.
                if ((Time.fixedTime - tempFixedTimeCount > scoreTickInterval))

                {

                    // Resets to the current fixed time instead of adding the interval, so any
                    // overshoot is dropped rather than carried into the next tick.
                    tempFixedTimeCount = Time.fixedTime;



                    ScoreCountingAndDisplay();



                }



            }



        }

		



    }

	

	public void GameOver()

	{

		// Clearing isGameStart stops any further score ticks before the totals are written.
		isGamePause = true;

		isGameStart = false;



		// Adds the run's score to a total kept across games. InformPopUpToPurchase adds that total
		// to the live score.
		PlayerPrefs.SetInt("ScoreTot",PlayerPrefs.GetInt("ScoreTot") + Score);	

		LeaderBordForAndroid._instanse.SubmitTotleScore(PlayerPrefs.GetInt ("ScoreTot"));

		PlayerPrefs.Save();



		BBG.SetActive (true);



		CallbackDelay.Instance.CallAndDelay (1.5f, () => {

			GameOverScreenPopUp.SetActive (true);

            // adsCounter starts at 1, so the first game over raises it to 2 and shows an
            // interstitial, and the second raises it to 3 and shows none.
            CallbackDelay.Instance.CallAndDelay(1f,()=> { adsCounter++;
                if (adsCounter % 2 == 0)
                {
                    AllInOne.Instance.ShowInterstitial();
                }
            });
			

		});



        // When a tick has flagged a new best, the best score is stored and hScore updated before
        // the best score text below is built.
        if (isHighScore)

        {

            hScore = Score;

            PlayerPrefs.SetInt("hscore", Score);

            PlayerPrefs.Save();

            LeaderBordForAndroid._instanse.SubmitHighScore(PlayerPrefs.GetInt("hscore"));
            Debug.Log("high score saved.");

        }



        scoreTextInGameOver.text = ScoreText.text;

		bestScoreTextInGameOver.text = stringTextFormatingAsScore (hScore);



        SoundManager.instance.Play_Sfx_With_Force(carBlastClip);



        // Turns off every audio source under the obstacle parent so traffic sounds stop at the
        // crash.
        AudioSource[] ar = ObstacleCarParent.GetComponentsInChildren<AudioSource> ();

		for (int i = 0; i < ar.Length; i++) {

			ar [i].enabled = false;

		}



        policeCarScript.PoliceCarMoveAtPlayerPos();



        if (PlayerPrefs.GetInt("hscore", 0) < Score)
        {

            PlayerPrefs.SetInt("hscore", Score);

            PlayerPrefs.Save();

            LeaderBordForAndroid._instanse.SubmitHighScore(PlayerPrefs.GetInt("hscore"));

            Debug.Log("high score");

        }
    }

	

	public void Action_RestartGame()

	{

        PlayButtonScrtipt.instance.PlayButton();

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }



	

	void ScoreCountingAndDisplay()

	{

		// Each tick adds 10, so Score stays a multiple of 10 and the modulo checks below can land
		// exactly.
		Score += 10;



		// Pads to six digits by size: 50 becomes "000050", 250 becomes "000250", 1500 becomes
		// "001500", and from 100000 on the number is shown as is.
		if (Score < 100) {



			scoreString = "0000" + Score;

			ScoreText.text = scoreString;





		} else if (Score >= 100 && Score < 1000) {
			scoreString = "000" + Score;

			ScoreText.text = scoreString;

		} else if (Score >= 1000 && Score < 10000) {

			scoreString = "00" + Score;

			ScoreText.text = scoreString;

		} else if (Score >= 10000 && Score < 100000) {

			scoreString = "0" + Score;

			ScoreText.text = scoreString;

		} else if (Score >= 100000) {

			scoreString = "" + Score;

			ScoreText.text = scoreString;

		}



		// With a step of 100, at Score 100 the step becomes 200 and the speed rises, and the next
		// rise comes at 200.
		if (Score % speedIcreaseScoreInterval == 0) 

		{

			speedIcreaseScoreInterval += tempStoreSpeedIncScoInterval;

			SpeedIncreaser();

		}



		// Passes the thousands count as a string, for example "3" for any Score from 3000 to 3990,
		// and does so on every tick.
		LeaderBordForAndroid._instanse.UnlockAchivement ((Score / 1000).ToString());





		// A marker moves 40 points (four ticks) before each round thousand. At 960 the white
		// marker moves, and at 4960 the yellow one moves instead, because the 5000 test comes
		// first.
		if ((Score + 40) % 5000 == 0) {

			YellowChexLane.position = new Vector3 (0,150,99);

		} else if ((Score + 40) % 1000 == 0) 

		{

			WhiteChexLane.position = new Vector3 (0, 150, 99);

		}



        //score base vehicle condition while spawning

        if (Score > 3000 && (Score-3000)>0 && (Score - 3000) % 150 == 0)

        {

            // Past 3000, every 150 points (3150, 3300 and so on) requests one side vehicle.
            // IdleLaneDetector clears the flags after its next FixedUpdate.
            sideAndBackwardVehicleScript.isRayCast = true;
            sideAndBackwardVehicleScript.isSideVehicle = true;

        }

        if(Score > 5000 && (Score - 5000) > 0 && (Score-5000)%100==0)

        {

            // Past 5000, every 100 points requests a backward vehicle. At 5100 both this block and
            // the side vehicle block fire on the same tick.
            sideAndBackwardVehicleScript.isRayCast = true;
            sideAndBackwardVehicleScript.isBackwardVehicle = true;

        }

        if (Score > hScore) {

			isHighScore = true;

		}

	}



	void SpeedIncreaser()

	{

		// Adds the same speedMantainer step to the pooled object speed and to the road speed.
		poolerScript.speed += speedMantainer;

		roadScript.speed += speedMantainer;

	}





	private string returnText;

	/// <summary>
	/// Chooses the zero padding from hScore's size, not from givenInt. Both callers pass the best
	/// score itself.
	/// </summary>
	private string stringTextFormatingAsScore(int givenInt)

	{

		if (hScore < 100)

		{



			returnText ="0000"+ givenInt;







		}

		else if (hScore >= 100 && hScore < 1000)

		{

			returnText = "000" + givenInt;



		}

		else if (hScore >= 1000 && hScore < 10000)

		{

			returnText = "00" + givenInt;



			

		}

		else if (hScore >= 10000 && hScore < 100000)

		{

			returnText = "0" + givenInt;



			

		}

		else if (hScore >= 100000)

		{

			returnText = "" + givenInt;



			

		}

		return returnText;

	}

}
