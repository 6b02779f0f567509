/*
 * Shows a popup for the next locked car once the player's stored total plus the current score
 * passes a target. CheckForTheUnlockPopUpInform picks the first car stored as "false" that has no
 * Show key, shows its sprite and adds its price to scoreVar. Update waits a random 5 to 10 seconds
 * after start, then compares against the target, shows the popup and marks that car as shown. The
 * popup slides in, stays five seconds and slides out, and then the next car is picked. HidePopUp
 * and pausing cut the slide short, and the banner stays hidden while the popup is up.
 */
using UnityEngine;
using DG.Tweening;

public class InformPopUpToPurchase : MonoBehaviour
{
    public Sprite[] Cars;

    public SpriteRenderer car_sr_youwantdisplay;

    public TextMesh ScoreText;



    /// <summary>
    /// Blocks a second show until the next car is picked, which clears it again.
    /// </summary>
    private bool isPopUpShow=false;

    private bool isProcessed = false;

    /// <summary>
    /// Running target that grows by each pick's price. For example, a first 10000 car sets it to
    /// 10000, and a following 20000 car raises it to 30000.
    /// </summary>
    private int scoreVar;

    private int index;

    private int scoreWantToPurchase=10000;





    void Start ()
    {
        CheckForTheUnlockPopUpInform();
        // Holds off the first check for a random 5 to 10 seconds.
        Invoke("SetBoolean",Random.Range(5f,10f));
	}

    private void SetBoolean() {isProcessed = true;}

    // Update is called once per frame
    void Update ()
    {
        if (isProcessed && !isPopUpShow)
        {
            // int.Parse needs ScoreText to hold digits only. Leading zeros such as in "000250"
            // parse to 250.
            if (scoreVar < int.Parse(ScoreText.text) + PlayerPrefs.GetInt("ScoreTot"))
            {
                isPopUpShow = true;

                OnEventOfDisplayPopUp();

                // Marks the car just shown, and the next pick waits until the popup closes.
                SetPrefs();

                Debug.Log("" + scoreVar);
            }
        }

        if (GameManager.isGamePause)
        {
            // Completing the slide lets its sequence go on, so the flag and the banner come back.
            transform.DOKill(true);

            // Keeps the popup at its hidden y of -120 on every frame while paused.
            transform.localPosition = new Vector3(0, -120, 10);
        }
       

		
	}

    public  void HidePopUp()
    {
        // Kills without completing, so the pending OnComplete never runs, and the next pick and
        // the banner are handled here instead.
        transform.DOKill();

        transform.localPosition = new Vector3(0, -120, 10);

        CheckForTheUnlockPopUpInform();
        AllInOne.Instance.ShowBanner();
    }
    void OnEventOfDisplayPopUp()
    {
        AllInOne.Instance.HideBanner();
        // HidePopUp moves the target on; the slide-out of a popup already hidden is then dropped.
        int target = scoreVar;
        transform.DOLocalMoveY(-86, 1).OnComplete(() =>
        {
            CallbackDelay.Instance.CallAndDelay(5f,()=> 
            {
                if (target != scoreVar) return;
                transform.DOLocalMoveY(-120, 1).OnComplete(() =>
                {
                    CheckForTheUnlockPopUpInform();
                    AllInOne.Instance.ShowBanner();
                });
                
            });
                
        });
    }

    void CheckForTheUnlockPopUpInform()
    {
        // Cars are checked in order from Car2 to Car12, and the first match wins. Only a stored
        // "false" counts as locked.
        if (PlayerPrefs.GetString("Car2").Equals("false")&&(!PlayerPrefs.HasKey("Car2Show")))
        {
            index = 1;
            // Prices are 10000 for index 1 to 2, 20000 for 3 to 5, 25000 for 6 to 8 and 35000 for
            // 9 to 11.
            scoreWantToPurchase = 10000;
        }
        else if (PlayerPrefs.GetString("Car3").Equals("false") && (!PlayerPrefs.HasKey("Car3Show")))
        {
            index = 2;
            scoreWantToPurchase = 10000;
        }
        else if (PlayerPrefs.GetString("Car4").Equals("false") && (!PlayerPrefs.HasKey("Car4Show")))
        {
            index = 3;
            scoreWantToPurchase = 20000;
        }
        else if (PlayerPrefs.GetString("Car5").Equals("false") && (!PlayerPrefs.HasKey("Car5Show")))
        {
            index = 4;
            scoreWantToPurchase = 20000;
        }
        else if (PlayerPrefs.GetString("Car6").Equals("false") && (!PlayerPrefs.HasKey("Car6Show")))
        {
            index = 5;
            scoreWantToPurchase = 20000;
        }
        else if (PlayerPrefs.GetString("Car7").Equals("false") && (!PlayerPrefs.HasKey("Car7Show")))
        {
            index = 6;
            scoreWantToPurchase = 25000;
        }
        else if (PlayerPrefs.GetString("Car8").Equals("false") && (!PlayerPrefs.HasKey("Car8Show")))
        {
            index = 7;
            scoreWantToPurchase = 25000;
        }
        else if (PlayerPrefs.GetString("Car9").Equals("false") && (!PlayerPrefs.HasKey("Car9Show")))
        {
            index = 8;
            scoreWantToPurchase = 25000;
        }
        else if (PlayerPrefs.GetString("Car10").Equals("false") && (!PlayerPrefs.HasKey("Car10Show")))
        {
            index = 9;
            scoreWantToPurchase = 35000;
        }
        else if (PlayerPrefs.GetString("Car11").Equals("false") && (!PlayerPrefs.HasKey("Car11Show")))
        {
            index = 10;
            scoreWantToPurchase = 35000;
        }
        else if (PlayerPrefs.GetString("Car12").Equals("false") && (!PlayerPrefs.HasKey("Car12Show")))
        {
            index = 11;
            scoreWantToPurchase = 35000;
        }

        // Cars is indexed directly by index, so no branch picks slot 0.
        car_sr_youwantdisplay.sprite = Cars[index];
        scoreVar += scoreWantToPurchase;


        isPopUpShow = false;

    }

    void SetPrefs()
    {
        // Writes the CarNShow key for index N-1, the same key the pick checked, so later picks
        // skip that car.
        switch (index)
        {
            case 1:
                PlayerPrefs.SetString("Car2Show", "true");
                PlayerPrefs.Save();
                break;
            case 2:
                PlayerPrefs.SetString("Car3Show", "true");
                PlayerPrefs.Save();
                break;
            case 3:
                PlayerPrefs.SetString("Car4Show", "true");
                PlayerPrefs.Save();
                break;
            case 4:
                PlayerPrefs.SetString("Car5Show", "true");
                PlayerPrefs.Save();
                break;
            case 5:
                PlayerPrefs.SetString("Car6Show", "true");
                PlayerPrefs.Save();
                break;
            case 6:
                PlayerPrefs.SetString("Car7Show", "true");
                PlayerPrefs.Save();
                break;
            case 7:
                PlayerPrefs.SetString("Car8Show", "true");
                PlayerPrefs.Save();
                break;
            case 8:
                PlayerPrefs.SetString("Car9Show", "true");
                PlayerPrefs.Save();
                break;
            case 9:
                PlayerPrefs.SetString("Car10Show", "true");
                PlayerPrefs.Save();
                break;
            case 10:
                PlayerPrefs.SetString("Car11Show", "true");
                PlayerPrefs.Save();
                break;
            case 11:
                PlayerPrefs.SetString("Car12Show", "true");
                PlayerPrefs.Save();
                break;
        }
    }
}
