/*
 * Runs the car shop: the tierParent and SelectedTier strips are tweened sideways in steps of 150
 * units, and GetCar reads their two local x positions as a key from "Car1" to "Car12". Each car's
 * unlock is a PlayerPrefs string "true" or "false" under that key, and the score is an int under
 * "ScoreTot". Move handlers lock input for timeScrolling and re-enable their buttons when the
 * tween completes, while Update greys out the button at each strip end. Score purchases call
 * OnEventPurchaseCar; it and OnEventPurchaseTier store the unlock, unlock achievements and refresh
 * the ticks, buttons and tier text.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopManagerScript : MonoBehaviour
{
    /// <summary>
    /// Set by Awake only when empty, so the first shop to wake keeps it; OnDisable clears it.
    /// </summary>
    public static ShopManagerScript instance;

    public GameObject shopScreen;
    public GameObject mainScreen;
    public GameObject bbgAnimation;

    /// <summary>
    /// Car strip being shown; UpdateWhenTierChanged reassigns it to one of carSelectionsParent, and
    /// its local x of 0, -150 or -300 picks the first, second or third car of the tier.
    /// </summary>
    public Transform SelectedTier;
    /// <summary>
    /// Tier strip; its local x of 0, -150, -300 or -450 picks tier 1 to 4, and GetCar and
    /// GetCarNumber read it together with SelectedTier.
    /// </summary>
    public Transform tierParent;
    /// <summary>
    /// One car strip per tier, indexed by tier number minus one; UpdateWhenTierChanged keeps only
    /// the current one active.
    /// </summary>
    public Transform[] carSelectionsParent;

    
    public BoxCollider2D leftButtonCarCol;
    public BoxCollider2D rightButtonCarCol;
    
    public BoxCollider2D leftButtonTierCol;
    public BoxCollider2D rightButtontierCol;
    
    public SpriteRenderer sr_left_car;
    public SpriteRenderer sr_right_car;
    
    public SpriteRenderer sr_left_tier;
    public SpriteRenderer sr_right_tier;

    [Space(20f)]
    public GameObject UnlockButton;

    [Space(20f)] public GameObject StartButton;

    /// <summary>
    /// Indexed by car number minus one, so CarsTickMark[4] belongs to Car5; OnCarTickedActiveEvent
    /// needs twelve entries.
    /// </summary>
    [Space(20f)]
    public GameObject[] CarsTickMark;

    /// <summary>
    /// Working copy of the saved "ScoreTot" value; Start loads it and score purchases write it
    /// back.
    /// </summary>
    private int scorePoint;
    private string scoreString;
    [Space(20f)] public TextMesh ScoreText;

    [Space(20f)]
    public TextMesh tierTextDescription;

    [Space(20f)] public TextMesh priceTagTier;
    /// <summary>
    /// Tier number 1 to 4, changed by one only in the tier move completions, so it stays in step
    /// with tierParent: x -300 goes with tier 3.
    /// </summary>
    private int currentIndexOfTier = 1;
    /// <summary>
    /// False while InputOnOff runs, so all four move handlers ignore taps during a scroll.
    /// </summary>
    private bool isInput = true;

    /// <summary>
    /// Kept between calls; when the strip positions match no branch of GetCar, the last car found
    /// is returned again.
    /// </summary>
    private String returnCar;
    private String returnTier;

    public GameObject BBG;
    /// <summary>
    /// Holds the score price written by setPriceAndPoints; Action_PurchaseByScorePoint parses it
    /// back as the cost.
    /// </summary>
    public TextMesh purchaseCoinText;
    public TextMesh priceTagCar;
    public GameObject PurchasePopUp;
    /// <summary>
    /// Indexed by car number minus two; Car1 has no sprite here.
    /// </summary>
    public Sprite[] carSprites;
    public SpriteRenderer purchasePopUpCarSprite;
    /// <summary>
    /// Used both as the tween length of one scroll step and as the input lock time in InputOnOff.
    /// </summary>
    [Space(20f)] public float timeScrolling = 0.5f;
    /// <summary>
    /// Static, so the car chosen in Action_StartGame stays readable after the game scene loads.
    /// </summary>
    public static int currentCarIndex = 1;

    void Awake()
    {
        //Singleton Pattern
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Clears the static whenever this component is disabled, so instance is null while the shop is
    /// inactive.
    /// </summary>
    private void OnDisable()
    {
        instance = null;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Creates the score key at 0 on first run, so later reads find a stored value.
        if (!PlayerPrefs.HasKey("ScoreTot"))
        {
            scorePoint = 0;
            PlayerPrefs.SetInt("ScoreTot", scorePoint);
            PlayerPrefs.Save();
        }
        else
        {
            scorePoint = PlayerPrefs.GetInt("ScoreTot");
        }
        ScoreFormat();

        // First run only, keyed on "Car1": Car1 is stored unlocked and Car2 to Car12 locked; when
        // "Car1" already exists, no key is touched.
        if (!PlayerPrefs.HasKey("Car1"))
        {
            PlayerPrefs.SetString("Car1", "true");
            PlayerPrefs.Save();

            for (int i = 2; i <= 12; i++)
            {
                PlayerPrefs.SetString("Car" + i, "false");
                PlayerPrefs.Save();
            }
        }

        // Refreshes from saved data in this order: Start or Unlock for the shown car, the tick
        // marks, then the tier price and text.
        OnCarSelectionEvent();
        OnCarTickedActiveEvent();
        CheckForPurchasedHideTierPriceAndText();
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame, the button whose strip is at its end is disabled and tinted grey; Update
        // never turns a button back on, which only the move completions and SetActiveFalseAllCar
        // do. The tier strip's ends are x 0 and -450, the only stop below -400.
        if (tierParent.localPosition.x >= 0)
        {
            leftButtonTierCol.enabled = false;
            sr_left_tier.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }

        if (tierParent.localPosition.x < -400)
        {
            rightButtontierCol.enabled = false;
            sr_right_tier.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }

        if (SelectedTier.localPosition.x >= 0)
        {
            leftButtonCarCol.enabled = false;
            sr_left_car.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }

        // The car strip's right end is -300, the only stop below -250.
        if (SelectedTier.localPosition.x < -250)
        {
            rightButtonCarCol.enabled = false;
            sr_right_car.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }

    /// <summary>
    /// Plays the button sound and swaps back to the main screen; strip positions and unlock state
    /// are left as they are.
    /// </summary>
    public void Action_MoveToHome()
    {
        PlayButtonScrtipt.instance.PlayButton();
        shopScreen.SetActive(false);
        mainScreen.SetActive(true);
    }

    public void Action_StartGame()
    {
        // Turns the key into a number, e.g. "Car7" gives 7; an unmatched key leaves
        // currentCarIndex as it was.
        switch (GetCar())
        {
            case "Car1":
                currentCarIndex = 1;
                break;
            case "Car2":
                currentCarIndex = 2;
                break;
            case "Car3":
                currentCarIndex = 3;
                break;
            case "Car4":
                currentCarIndex = 4;
                break;
            case "Car5":
                currentCarIndex = 5;
                break;
            case "Car6":
                currentCarIndex = 6;
                break;
            case "Car7":
                currentCarIndex = 7;
                break;
            case "Car8":
                currentCarIndex = 8;
                break;
            case "Car9":
                currentCarIndex = 9;
                break;
            case "Car10":
                currentCarIndex = 10;
                break;
            case "Car11":
                currentCarIndex = 11;
                break;
            case "Car12":
                currentCarIndex = 12;
                break;
        }
        PlayButtonScrtipt.instance.PlayButton();
        // The game scene loads only when SingleWay invokes the callback it is given.
        bbgAnimation.GetComponent<BBGAnim>().SingleWay(false, () =>
        {
            SceneManager.LoadSceneAsync("TheGetawayHotPursuit");
        });
    }

    public void Action_MoveLeftCarButton()
    {
        // Moves only from x -150 or -300 and not during the input lock; both car colliders stay
        // off until the tween completes, so the strip cannot be sent again mid-move.
        if (SelectedTier.localPosition.x < 0 && isInput)
        {
            PlayButtonScrtipt.instance.PlayButton();
            StartCoroutine(InputOnOff());
            leftButtonCarCol.enabled = false;
            rightButtonCarCol.enabled = false;
            // Example: from -150 the strip tweens to 0 over timeScrolling; completion re-enables
            // the colliders and clears the right button's grey, since a car now lies to the right,
            // and Update then disables the left button at 0.
            SelectedTier.DOLocalMoveX(SelectedTier.localPosition.x + 150, timeScrolling).OnComplete(() =>
            {
                leftButtonCarCol.enabled = true;
                rightButtonCarCol.enabled = true;
                sr_right_car.color = new Color(1f, 1f, 1f, 1f);
                OnCarSelectionEvent();
            });
        }
    }

    public void Action_MoveRightCarButton()
    {
        // Steps right from 0 to -150 and from -150 to -300; at -300 the check fails and nothing
        // happens.
        if (SelectedTier.localPosition.x > -250 && isInput)
        {
            PlayButtonScrtipt.instance.PlayButton();
            StartCoroutine(InputOnOff());
            leftButtonCarCol.enabled = false;
            rightButtonCarCol.enabled = false;
            SelectedTier.DOLocalMoveX(SelectedTier.localPosition.x - 150, timeScrolling).OnComplete(() =>
            {
                leftButtonCarCol.enabled = true;
                rightButtonCarCol.enabled = true;
                sr_left_car.color = new Color(1f, 1f, 1f, 1f);
                OnCarSelectionEvent();
            });
        }
    }

    public void Action_MoveLeftTierButton()
    {
        // Same pattern for tiers; the index changes in the completion, after the strip has reached
        // its new stop, so UpdateWhenTierChanged sees a matching index and position.
        if (tierParent.localPosition.x < 0 && isInput)
        {
            PlayButtonScrtipt.instance.PlayButton();
            StartCoroutine(InputOnOff());
            leftButtonTierCol.enabled = false;
            rightButtontierCol.enabled = false;
            tierParent.DOLocalMoveX(tierParent.localPosition.x + 150, timeScrolling).OnComplete(() =>
            {
                rightButtontierCol.enabled = true;
                leftButtonTierCol.enabled = true;
                sr_right_tier.color = new Color(1f, 1f, 1f, 1f);
                currentIndexOfTier--;
                UpdateWhenTierChanged();
            });
        }
    }

    public void Action_MoveRightTierButton()
    {
        // Allows right steps down to x -450, which is tier 4.
        if (tierParent.localPosition.x > -400 && isInput)
        {
            PlayButtonScrtipt.instance.PlayButton();
            StartCoroutine(InputOnOff());
            leftButtonTierCol.enabled = false;
            rightButtontierCol.enabled = false;
            tierParent.DOLocalMoveX(tierParent.localPosition.x - 150, timeScrolling).OnComplete(() =>
            {
                rightButtontierCol.enabled = true;
                leftButtonTierCol.enabled = true;

                sr_left_tier.color = new Color(1f, 1f, 1f, 1f);
                currentIndexOfTier++;
                UpdateWhenTierChanged();
            });
        }
    }

    private void OnCarSelectionEvent()
    {
        // A car without a stored "true" shows Unlock and hides Start.
        if (PlayerPrefs.GetString(GetCar()).Equals("true"))
        {
            UnlockButton.SetActive(false);
            StartButton.SetActive(true);
        }
        else
        {
            UnlockButton.SetActive(true);
            StartButton.SetActive(false);
        }
    }

    private void OnCarTickedActiveEvent()
    {
        // Only switches ticks on; a tick once shown stays on for the life of the screen.
        for (var i = 1; i <= 12; i++)
        {
            if (PlayerPrefs.GetString("Car" + i).Equals("true"))
            {
                CarsTickMark[i - 1].gameObject.SetActive(true);
            }
        }
    }

    private void UpdateWhenTierChanged()
    {
        // Re-shows the price tag first, because CheckForPurchasedHideTierPriceAndText only hides
        // it: after leaving a fully owned tier, the next tier's price appears again unless that
        // tier is fully owned too.
        priceTagTier.gameObject.SetActive(true);
        switch (currentIndexOfTier)
        {
            case 1:
                SetActiveFalseAllCar();
                carSelectionsParent[0].gameObject.SetActive(true);
                // From here the car buttons and GetCar read this strip instead of the previous
                // one.
                SelectedTier = carSelectionsParent[0];
                tierTextDescription.text = "   Coupe cars\nto purchase tier";
                priceTagTier.text = "$2.99";
                break;
            case 2:
                SetActiveFalseAllCar();
                carSelectionsParent[1].gameObject.SetActive(true);
                SelectedTier = carSelectionsParent[1];
                tierTextDescription.text = "       SUV cars\nto purchase tier";
                priceTagTier.text = "$2.99";
                break;
            case 3:
                SetActiveFalseAllCar();
                carSelectionsParent[2].gameObject.SetActive(true);
                SelectedTier = carSelectionsParent[2];
                tierTextDescription.text = "     Supar cars\nto purchase tier";
                priceTagTier.text = "$2.99";
                break;
            case 4:
                SetActiveFalseAllCar();
                carSelectionsParent[3].gameObject.SetActive(true);
                SelectedTier = carSelectionsParent[3];
                tierTextDescription.text = "    Sprorts car\nto purchase tier";
                priceTagTier.text = "$2.99";
                break;
        }

        // Start or Unlock follows the car on the strip now shown.
        OnCarSelectionEvent();
        // Runs after the switch, so a fully owned tier has its purchase text replaced by the tier
        // name and its price hidden.
        CheckForPurchasedHideTierPriceAndText();
    }

    private void CheckForPurchasedHideTierPriceAndText()
    {
        // Tier n counts as owned when cars 3n-2 to 3n are all "true"; e.g. tier 3 checks Car7,
        // Car8 and Car9.
        if (currentIndexOfTier == 1)
        {
            if (PlayerPrefs.GetString("Car1").Equals("true") && PlayerPrefs.GetString("Car2").Equals("true") &&
                PlayerPrefs.GetString("Car3").Equals("true"))
            {
                tierTextDescription.text = "Coupe car";
                priceTagTier.gameObject.SetActive(false);
            }
        }
        else if (currentIndexOfTier == 2)
        {
            if (PlayerPrefs.GetString("Car4").Equals("true") && PlayerPrefs.GetString("Car5").Equals("true") &&
                PlayerPrefs.GetString("Car6").Equals("true"))
            {
                tierTextDescription.text = "SUV car";
                priceTagTier.gameObject.SetActive(false);
            }
        }
        else if (currentIndexOfTier == 3)
        {
            if (PlayerPrefs.GetString("Car7").Equals("true") && PlayerPrefs.GetString("Car8").Equals("true") &&
                PlayerPrefs.GetString("Car9").Equals("true"))
            {
                tierTextDescription.text = "Supar car";
                priceTagTier.gameObject.SetActive(false);
            }
        }
        else if (currentIndexOfTier == 4)
        {
            if (PlayerPrefs.GetString("Car10").Equals("true") && PlayerPrefs.GetString("Car11").Equals("true") &&
                PlayerPrefs.GetString("Car12").Equals("true"))
            {
                tierTextDescription.text = "Sports car";
                priceTagTier.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the same position table as GetCar, but returns 0 to 10 for Car2 to Car12, and 111 for
    /// the Car1 position or for positions that match no branch.
    /// </summary>
    private int GetCarNumber()
    {
        var get = 111;
        // Positions are compared for exact equality, so a car is found only when both strips rest
        // on their stops.
        if (tierParent.localPosition.x == 0)
        {
            if (SelectedTier.localPosition.x == 0)
            {
                get = 111;
            }
            else if (SelectedTier.localPosition.x == -150)
            {
                get = 0;
            }

            if (SelectedTier.localPosition.x == -300)
            {
                get = 1;
            }
        }
        else if (tierParent.localPosition.x == -150)
        {
            if (SelectedTier.localPosition.x == 0)
            {
                get = 2;
            }
            else if (SelectedTier.localPosition.x == -150)
            {
                get = 3;
            }

            if (SelectedTier.localPosition.x == -300)
            {
                get = 4;
            }
        }
        else if (tierParent.localPosition.x == -300)
        {
            if (SelectedTier.localPosition.x == 0)
            {
                get = 5;
            }
            else if (SelectedTier.localPosition.x == -150)
            {
                get = 6;
            }

            if (SelectedTier.localPosition.x == -300)
            {
                get = 7;
            }
        }
        else if (tierParent.localPosition.x == -450)
        {
            if (SelectedTier.localPosition.x == 0)
            {
                get = 8;
            }
            else if (SelectedTier.localPosition.x == -150)
            {
                get = 9;
            }

            if (SelectedTier.localPosition.x == -300)
            {
                get = 10;
            }
        }

        return get;
    }


    private void SetActiveFalseAllCar()
    {
        // Hides every tier strip and enables both car buttons, as the move handlers do; the
        // strip shown next keeps its own position, and Update disables the button at its end.
        for (var i = 0; i < carSelectionsParent.Length; i++)
        {
            carSelectionsParent[i].gameObject.SetActive(false);
        }
        leftButtonCarCol.enabled = true;
        sr_left_car.color = new Color(1f, 1f, 1f, 1f);


        rightButtonCarCol.enabled = true;
        sr_right_car.color = new Color(1f, 1f, 1f, 1f);
        // At this point SelectedTier is still the previous strip, so UpdateWhenTierChanged calls
        // OnCarSelectionEvent again after reassigning it.
        OnCarSelectionEvent();
    }

    private string GetCar()
    {
        // Example: tierParent at -300 and SelectedTier at -150 give "Car8", the second car of tier
        // 3.
        if (tierParent.localPosition.x == 0)
        {
            if (SelectedTier.localPosition.x == 0)
            {
                returnCar = "Car1";
            }
            else if (SelectedTier.localPosition.x == -150)
            {
                returnCar = "Car2";
            }

            if (SelectedTier.localPosition.x == -300)
            {
                returnCar = "Car3";
            }
        }
        else if (tierParent.localPosition.x == -150)
        {
            if (SelectedTier.localPosition.x == 0)
            {
                returnCar = "Car4";
            }
            else if (SelectedTier.localPosition.x == -150)
            {
                returnCar = "Car5";
            }

            if (SelectedTier.localPosition.x == -300)
            {
                returnCar = "Car6";
            }
        }
        else if (tierParent.localPosition.x == -300)
        {
            if (SelectedTier.localPosition.x == 0)
            {
                returnCar = "Car7";
            }
            else if (SelectedTier.localPosition.x == -150)
            {
                returnCar = "Car8";
            }

            if (SelectedTier.localPosition.x == -300)
            {
                returnCar = "Car9";
            }
        }
        else if (tierParent.localPosition.x == -450)
        {
            if (SelectedTier.localPosition.x == 0)
            {
                returnCar = "Car10";
            }
            else if (SelectedTier.localPosition.x == -150)
            {
                returnCar = "Car11";
            }

            if (SelectedTier.localPosition.x == -300)
            {
                returnCar = "Car12";
            }
        }

        return returnCar;
    }

    /// <summary>
    /// Blocks the move handlers for one scroll duration; taps during the lock are rejected before
    /// they can start another coroutine, so only one runs at a time.
    /// </summary>
    private IEnumerator InputOnOff()
    {
        isInput = false;
        yield return new WaitForSeconds(timeScrolling);
        isInput = true;
    }

    /// <summary>
    /// Shows the backdrop and fills the price texts at once, then shows the popup 0.5 seconds later
    /// through CallbackDelay.
    /// </summary>
    public void Action_UnlockButton()
    {
        PlayButtonScrtipt.instance.PlayButton();
        BBG.SetActive(true);
        setPriceAndPoints();
        CallbackDelay.Instance.CallAndDelay(0.5f, () =>
        {
            PurchasePopUp.SetActive(true);
        });
    }

    public void Action_PurchaseByScorePoint()
    {
        PlayButtonScrtipt.instance.PlayButton();
        // The cost comes from the displayed text, so setPriceAndPoints must have run for the
        // current car; e.g. 25000 points buying Car4 at 20000 leaves 5000, shown as "0005000".
        if ((scorePoint - int.Parse(purchaseCoinText.text)) >= 0)
        {
            scorePoint = scorePoint - int.Parse(purchaseCoinText.text);
            PlayerPrefs.SetInt("ScoreTot", scorePoint);
            PlayerPrefs.Save();
            ScoreFormat();
            OnEventPurchaseCar();
        }
        else
        {
            // With too few points, the score is unchanged and the popup stays open.
            AndroidMessage.Create("Message", "purchase from store or collect points to unlock..");
        }
    }

    /// <summary>
    /// Only starts the store purchase for the shown car's product id and stores no unlock itself;
    /// Car1 has no product.
    /// </summary>
    public void Action_PurchaseCarByInApp()
    {
        PlayButtonScrtipt.instance.PlayButton();
        switch (GetCar())
        {
            case "Car2":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car2");
                break;
            case "Car3":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car3");
                break;
            case "Car4":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car4");
                break;
            case "Car5":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car5");
                break;
            case "Car6":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car6");
                break;
            case "Car7":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car7");
                break;
            case "Car8":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car8");
                break;
            case "Car9":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car9");
                break;
            case "Car10":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car10");
                break;
            case "Car11":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car11");
                break;
            case "Car12":
                AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.car12");
                break;
        }
    }


    /// <summary>
    /// Picks the tier by currentIndexOfTier, not by strip position; the log line prints
    /// currentCarIndex.
    /// </summary>
    public void Action_PurchaseTierByInApp()
    {
        PlayButtonScrtipt.instance.PlayButton();
        Debug.Log("" + currentCarIndex);
        if (currentIndexOfTier == 1)
        {
            AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.tier1");
        }
        else if (currentIndexOfTier == 2)
        {
            AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.tier2");
        }
        else if (currentIndexOfTier == 3)
        {
            AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.tier3");
        }
        else if (currentIndexOfTier == 4)
        {
            AndroidPurchaseNimble.purchase("com.dravazo.thegetaway.tier4");
        }
    }


    /// <summary>
    /// Unlocks all three cars of the current tier and their achievements: indices 0 and 1 for tier
    /// 1, since Car1 has none, then 2 to 4, 5 to 7 and 8 to 10, which is car number minus two.
    /// </summary>
    public void OnEventPurchaseTier()
    {
        
            if (currentIndexOfTier == 1)
            {
                PlayerPrefs.SetString("Car1", "true");
                PlayerPrefs.SetString("Car2", "true");
                PlayerPrefs.SetString("Car3", "true");
                PlayerPrefs.Save();
                LeaderBordForAndroid._instanse.UnlockCarAchivements(0);
                LeaderBordForAndroid._instanse.UnlockCarAchivements(1);
            }
            else if (currentIndexOfTier == 2)
            {
                PlayerPrefs.SetString("Car4", "true");
                PlayerPrefs.SetString("Car5", "true");
                PlayerPrefs.SetString("Car6", "true");
                LeaderBordForAndroid._instanse.UnlockCarAchivements(2);
                LeaderBordForAndroid._instanse.UnlockCarAchivements(3);
                LeaderBordForAndroid._instanse.UnlockCarAchivements(4);
                PlayerPrefs.Save();
            }
            else if (currentIndexOfTier == 3)
            {
                PlayerPrefs.SetString("Car7", "true");
                PlayerPrefs.SetString("Car8", "true");
                PlayerPrefs.SetString("Car9", "true");
                PlayerPrefs.Save();
                LeaderBordForAndroid._instanse.UnlockCarAchivements(5);
                LeaderBordForAndroid._instanse.UnlockCarAchivements(6);
                LeaderBordForAndroid._instanse.UnlockCarAchivements(7);
            }
            else if (currentIndexOfTier == 4)
            {
                PlayerPrefs.SetString("Car10", "true");
                PlayerPrefs.SetString("Car11", "true");
                PlayerPrefs.SetString("Car12", "true");
                PlayerPrefs.Save();
                LeaderBordForAndroid._instanse.UnlockCarAchivements(8);
                LeaderBordForAndroid._instanse.UnlockCarAchivements(9);
                LeaderBordForAndroid._instanse.UnlockCarAchivements(10);
            }
        
        // Refreshes after saving, so the tier text, the Start button and the ticks reflect the new
        // unlocks.
        CheckForPurchasedHideTierPriceAndText();
        OnCarSelectionEvent();
        OnCarTickedActiveEvent();
    }

    /// <summary>
    /// Unlocks whichever car the strips show at the time of the call, and closes the popup and its
    /// backdrop.
    /// </summary>
    public void OnEventPurchaseCar()
    {
        BBG.SetActive(false);
        PurchasePopUp.SetActive(false);
        PlayerPrefs.SetString(GetCar(), "true");
        PlayerPrefs.Save();
        // The achievement index is GetCarNumber(), which is N-2 for CarN as in OnEventPurchaseTier;
        // Car5 gives 3.
        LeaderBordForAndroid._instanse.UnlockCarAchivements(GetCarNumber());

        OnCarSelectionEvent();
        OnCarTickedActiveEvent();
        CheckForPurchasedHideTierPriceAndText();
    }

    /// <summary>
    /// Closes without buying; nothing is saved.
    /// </summary>
    public void Action_ClosePurchasePopUp()
    {
        PlayButtonScrtipt.instance.PlayButton();
        BBG.SetActive(false);
        PurchasePopUp.SetActive(false);
    }


    /// <summary>
    /// Coin prices rise by tier: 10000 for Car2 and Car3, 20000 for Car4 to Car6, 25000 for Car7 to
    /// Car9 and 35000 for Car10 to Car12, while every car shows "$0.99". Car1 has no case, so for
    /// it the texts keep their previous values; Start stores Car1 as unlocked.
    /// </summary>
    private void setPriceAndPoints()
    {
        switch (GetCar())
        {
            case "Car2":
                purchaseCoinText.text = "10000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[0];
                break;
            case "Car3":
                purchaseCoinText.text = "10000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[1];
                break;
            case "Car4":
                purchaseCoinText.text = "20000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[2];
                break;
            case "Car5":
                purchaseCoinText.text = "20000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[3];
                break;
            case "Car6":
                purchaseCoinText.text = "20000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[4];
                break;
            case "Car7":
                purchaseCoinText.text = "25000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[5];
                break;
            case "Car8":
                purchaseCoinText.text = "25000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[6];
                break;
            case "Car9":
                purchaseCoinText.text = "25000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[7];
                break;
            case "Car10":
                purchaseCoinText.text = "35000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[8];
                break;
            case "Car11":
                purchaseCoinText.text = "35000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[9];
                break;
            case "Car12":
                purchaseCoinText.text = "35000";
                priceTagCar.text = "$0.99";
                purchasePopUpCarSprite.sprite = carSprites[10];
                break;
        }
    }

    /// <summary>
    /// Pads with leading zeros: 42 gives "0000042" and 5000 gives "0005000", while from 1000000
    /// upward the number is shown as is.
    /// </summary>
    private void ScoreFormat()
    {
        if (scorePoint < 100)
        {
            scoreString = "00000" + scorePoint;
            ScoreText.text = scoreString;
        }
        else if (scorePoint >= 100 && scorePoint < 1000)
        {
            scoreString = "0000" + scorePoint;
            ScoreText.text = scoreString;
        }
        else if (scorePoint >= 1000 && scorePoint < 10000)
        {
            scoreString = "000" + scorePoint;
            ScoreText.text = scoreString;
        }
        else if (scorePoint >= 10000 && scorePoint < 100000)
        {
            scoreString = "00" + scorePoint;
            ScoreText.text = scoreString;
        }
        else if (scorePoint >= 100000 && scorePoint < 1000000)
        {
            scoreString = "0" + scorePoint;
            ScoreText.text = scoreString;
        }
        else if (scorePoint >= 1000000)
        {
            scoreString = "" + scorePoint;
            ScoreText.text = scoreString;
        }
    }
}
