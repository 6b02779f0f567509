/*
 * Drives the game from a chosen screen size through scripted waits and clicks, then checks object
 * positions, active states, texts, sprites, PlayerPrefs values and how often a line was logged.
 * The cases cover the menu boards, the car and tier strips of the garage, the unlock pop-up and
 * its payments, pressed buttons, the camera fit and the ads. PlayerPrefs and
 * AndroidPurchaseNimble.paysForTest are static, so a value one test sets lasts for the rest of the
 * process unless it is reset.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
    [Fact]
    public void MainMenuBoardsSlideInPlayOpensTheGarageAndHomeGoesBack()
    {
        Program.Start("1080x1920");
        Do("wait 1");
        // After a second both boards have slid in to x = 0; the Play click then moves them apart
        // vertically, to y = 30 and −30, within 2.1 s.
        Assert.Equal(0, Find("TopBoard").transform.localPosition.x);
        Assert.Equal(0, Find("BottomBoard").transform.localPosition.x);
        Do("click Play", "wait 2.1");
        Assert.Equal(30, Find("TopBoard").transform.localPosition.y);
        Assert.Equal(-30, Find("BottomBoard").transform.localPosition.y);
        Assert.Equal(25, Find("trackRoad").transform.localPosition.y);
        Assert.True(Active("shopScreen"));
        // No wait follows MoveToHome: the screens switch within the click itself.
        Do("click MoveToHome");
        Assert.False(Active("shopScreen"));
        Assert.True(Active("mainScreen"));
    }

    [Fact]
    public void ArrowsStepTheStripsAndSwitchOffAtTheEnds()
    {
        Garage();
        // At the first car the left arrow is off: its collider is disabled, which Engine.Click
        // needs enabled, and its sprite is dimmed to red 0.5 instead of 1.
        Assert.False(Find("MoveLeftCarButton").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(0.5f, Find("MoveLeftCarButton").GetComponent<SpriteRenderer>().color.r);
        Assert.True(Active("StartGame"));
        Assert.False(Active("UnlockButton"));
        Assert.True(Active("CarsTickMark1"));
        Assert.False(Active("CarsTickMark2"));
        Assert.Equal("000000", Text("ScoreText"));

        // The second click comes 0.2 s into the first slide and adds no step: the strip ends at
        // −150, one step of 150, not at −300.
        Do("click MoveRightCarButton", "wait 0.2", "click MoveRightCarButton", "wait 0.6");
        Assert.Equal(-150, Find("carSelectionsParent1").transform.localPosition.x);
        Assert.True(Active("UnlockButton"));
        Assert.False(Active("StartGame"));
        Assert.Equal(1, Find("MoveLeftCarButton").GetComponent<SpriteRenderer>().color.r);

        // A third car step reaches −300, the last car of the tier, so the right arrow switches
        // off.
        Do("click MoveRightCarButton", "wait 0.6");
        Assert.Equal(-300, Find("carSelectionsParent1").transform.localPosition.x);
        Assert.False(Find("MoveRightCarButton").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(0.5f, Find("MoveRightCarButton").GetComponent<SpriteRenderer>().color.r);

        // Three tier steps of 150 reach −450, the fourth tier, whose car strip
        // carSelectionsParent4 replaces the first one.
        Do("click MoveRightTierButton", "wait 0.6", "click MoveRightTierButton", "wait 0.6", "click MoveRightTierButton", "wait 0.6");
        Assert.Equal(-450, Find("tierParent").transform.localPosition.x);
        Assert.False(Find("MoveRightTierButton").GetComponent<BoxCollider2D>().enabled);
        Assert.True(Active("carSelectionsParent4"));
        Assert.False(Active("carSelectionsParent1"));
        Assert.Equal("    Sprorts car\nto purchase tier", Text("tierTextDescription"));
        Assert.True(Active("priceTagTier"));
    }

    [Fact]
    public void ATierShownAgainKeepsItsCarAndButtons()
    {
        // Car right, tier right, then tier left returns to the first tier with its car strip still
        // at −150 and UnlockButton shown instead of StartGame.
        Garage("MoveRightCarButton", "MoveRightTierButton", "MoveLeftTierButton");
        Assert.Equal(-150, Find("carSelectionsParent1").transform.localPosition.x);
        Assert.True(Active("UnlockButton"));
        Assert.False(Active("StartGame"));
        Do("click MoveLeftCarButton", "wait 0.6");
        Assert.Equal(0, Find("carSelectionsParent1").transform.localPosition.x);
        Assert.True(Active("StartGame"));
    }

    /// <summary>
    /// The expected width is six digits for 7 but seven from 450 up; 4520000 already has seven
    /// digits and gets no padding.
    /// </summary>
    [Theory]
    [InlineData(7, "000007")]
    [InlineData(450, "0000450")]
    [InlineData(4520, "0004520")]
    [InlineData(45200, "0045200")]
    [InlineData(452000, "0452000")]
    [InlineData(4520000, "4520000")]
    public void StoredPointsShowPadded(int points, string shown)
    {
        PlayerPrefs.SetInt("ScoreTot", points);
        Garage();
        Assert.Equal(shown, Text("ScoreText"));
    }

    /// <summary>
    /// Each case gives a car, its expected point price and the clicks that reach it: tiers hold
    /// three cars, so car5 is one tier right and one car right, car10 three tiers right and car12
    /// two cars further; the first tier costs 10000, the second 20000 and the fourth 35000.
    /// </summary>
    [Theory]
    [InlineData("car3", "10000", "MoveRightCarButton", "MoveRightCarButton")]
    [InlineData("car5", "20000", "MoveRightTierButton", "MoveRightCarButton")]
    [InlineData("car10", "35000", "MoveRightTierButton", "MoveRightTierButton", "MoveRightTierButton")]
    [InlineData("car12", "35000", "MoveRightTierButton", "MoveRightTierButton", "MoveRightTierButton", "MoveRightCarButton", "MoveRightCarButton")]
    public void UnlockShowsTheCarOnScreenWithItsPrices(string car, string points, params string[] clicks)
    {
        Garage(clicks);
        Do("click UnlockButton", "wait 0.6");
        Assert.True(Active("PurchasePopUp"));
        Assert.True(Active("BBG"));
        Assert.Equal(points, Text("purchaseCoinText"));
        Assert.Equal("$0.99", Text("priceTagCar"));
        Assert.Equal(car, Find("purchasePopUpCarSprite").GetComponent<SpriteRenderer>().sprite.name);
        Do("click ClosePurchasePopUp");
        Assert.False(Active("PurchasePopUp"));
        Assert.False(Active("BBG"));
    }

    [Fact]
    public void BuyingWithPointsUnlocksTheCarOnlyWhenThereAreEnough()
    {
        PlayerPrefs.SetInt("ScoreTot", 9000);
        Garage("MoveRightCarButton");
        Do("click UnlockButton", "wait 0.6", "click PurchaseByScorePoint");
        // 9000 is short of the 10000 price: exactly one dialog line is expected, Car2 stays locked
        // and the points are not touched.
        Assert.Equal(1, Logged("Dialog Message: purchase from store or collect points to unlock.."));
        // PlayerPrefs.GetString gives an empty string for a missing key, so "false" here means the
        // game stored the flag itself.
        Assert.Equal("false", PlayerPrefs.GetString("Car2"));
        Assert.Equal(9000, PlayerPrefs.GetInt("ScoreTot"));
        Assert.True(Active("PurchasePopUp"));

        // With 12000 the purchase goes through: 12000 − 10000 = 2000 are left, shown padded as
        // 0002000, and an achievement of 100 is reported.
        PlayerPrefs.SetInt("ScoreTot", 12000);
        Garage("MoveRightCarButton");
        Do("click UnlockButton", "wait 0.6", "click PurchaseByScorePoint");
        Assert.Equal("true", PlayerPrefs.GetString("Car2"));
        Assert.Equal(2000, PlayerPrefs.GetInt("ScoreTot"));
        Assert.Equal("0002000", Text("ScoreText"));
        Assert.False(Active("PurchasePopUp"));
        Assert.True(Active("StartGame"));
        Assert.True(Active("CarsTickMark2"));
        Assert.Equal(1, Logged("Achievement Car2Bought: 100"));
    }

    [Fact]
    public void TierTextAndPriceHideOnceTheWholeTierIsOwned()
    {
        // Owning Car4 to Car6 completes the second tier, so its description loses the purchase
        // line and its price tag hides; the third tier, not owned, shows both again.
        PlayerPrefs.SetString("Car1", "true");
        foreach (string car in new[] { "Car4", "Car5", "Car6" })
            PlayerPrefs.SetString(car, "true");
        Garage("MoveRightTierButton");
        Assert.Equal("SUV car", Text("tierTextDescription"));
        Assert.False(Active("priceTagTier"));
        Do("click MoveRightTierButton", "wait 0.6");
        Assert.Equal("     Supar cars\nto purchase tier", Text("tierTextDescription"));
        Assert.True(Active("priceTagTier"));
    }

    [Fact]
    public void InAppStoreAnswersUnpaidAndUnlocksOnlyWhenItPays()
    {
        Garage("MoveRightCarButton");
        Do("click UnlockButton", "wait 0.6", "click PurchaseCarByInApp", "click PurchaseTierByInApp");
        // While the store does not pay, both in-app buttons log "not paid" and neither flag
        // changes.
        Assert.Equal(2, Logged("not paid"));
        Assert.Equal("false", PlayerPrefs.GetString("Car2"));
        Assert.Equal("false", PlayerPrefs.GetString("Car3"));

        // The flag is static, so the finally block resets it even when an assertion fails, keeping
        // it off for the tests that follow.
        AndroidPurchaseNimble.paysForTest = true;
        try
        {
            Do("click PurchaseCarByInApp");
            Assert.Equal("true", PlayerPrefs.GetString("Car2"));
            Assert.Equal(1, Logged("Achievement Car2Bought: 100"));
            Assert.True(Active("StartGame"));
            // Buying the second tier in-app sets all three of its cars, Car4 to Car6, and reports
            // the achievement of its last car once.
            Do("click MoveRightTierButton", "wait 0.6", "click PurchaseTierByInApp");
            Assert.Equal(new[] { "true", "true", "true" }, new[] { PlayerPrefs.GetString("Car4"), PlayerPrefs.GetString("Car5"), PlayerPrefs.GetString("Car6") });
            Assert.Equal(1, Logged("Achievement Car6Bought: 100"));
            Assert.False(Active("priceTagTier"));
        }
        finally
        {
            AndroidPurchaseNimble.paysForTest = false;
        }
    }

    [Fact]
    public void ButtonsGrowWhilePressedAndActOnRelease()
    {
        Program.Start("1080x1920");
        Do("wait 1");
        GameObject play = Find("Play");
        // Sending the press and the release directly, without OnMouseUpAsButton, only scales the
        // button to 1.1 and back; the shop opens only on a full click.
        play.SendToScripts("OnMouseDown");
        Assert.Equal(1.1f, play.transform.localScale.x);
        play.SendToScripts("OnMouseUp");
        Assert.Equal(1, play.transform.localScale.x);
        Assert.False(Active("shopScreen"));
        Do("click Play");
        Assert.True(Active("shopScreen"));
    }

    /// <summary>
    /// The taller screen scales the camera size by 2160 ÷ 1920 = 1.125, so 133.33 × 1.125 = 150,
    /// and the background shrinks by the same factor: 0.751 ÷ 1.125 ≈ 0.6675.
    /// </summary>
    [Theory]
    [InlineData("1080x1920", 133.33f, 0.751f)]
    [InlineData("1080x2160", 150f, 0.6675f)]
    public void TheViewFitsTheScreen(string screen, float size, float scale)
    {
        Program.Start(screen);
        Do("wait 0.1");
        // The last argument is the number of decimal places compared.
        Assert.Equal(size, Find("Main Camera").GetComponent<Camera>().orthographicSize, 2);
        Assert.Equal(scale, Find("Background").transform.localScale.x, 3);
        // The view stays 150 units wide: size × width ÷ height gives 133.33 × 1080 ÷ 1920 = 75 and
        // 150 × 1080 ÷ 2160 = 75, so the west and east anchors sit at ±75 on both screens.
        Assert.Equal(-75, Position("SW_Reposition").x, 2);
        Assert.Equal(-size, Position("SW_Reposition").y, 2);
        Assert.Equal(75, Position("SE_Reposition").x, 2);
        Assert.Equal(size, Position("NW_Reposition").y, 2);
        // NE_Reposition stays at 133.33 on both screens, unlike NW_Reposition, which follows the
        // camera's size.
        Assert.Equal(133.33f, Position("NE_Reposition").y, 2);
    }

    [Fact]
    public void AdsLoadAtStartAndAnInterstitialShowsOnlyWhenLoaded()
    {
        Program.Start("1080x1920");
        // Program.Start alone loads one banner and one interstitial; showing the interstitial logs
        // it once and loads another, bringing the loaded count to two.
        Assert.Equal(1, Logged("Ad banner: loaded"));
        Assert.Equal(1, Logged("Ad interstitial: loaded"));
        AllInOne.Instance.ShowInterstitial();
        Assert.Equal(1, Logged("Ad interstitial: shown"));
        Assert.Equal(2, Logged("Ad interstitial: loaded"));
        AllInOne.Instance.HideBanner();
        AllInOne.Instance.ShowBanner();
        Assert.Equal(1, Logged("Ad banner: hidden"));
        Assert.Equal(1, Logged("Ad banner: shown"));
    }
}
