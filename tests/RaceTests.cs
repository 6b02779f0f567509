/*
 * Plays whole races through the Play helpers and checks what the player sees and what the game
 * logs. Each test seeds any PlayerPrefs it needs before Race loads the scene. It then moves time
 * on with wait commands and reads positions, texts and log counts. Tests that must run long call
 * NoCrash first, so traffic cannot end the run early.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : Play
{
    /// <summary>
    /// Lane x positions from left to right. Tests use them to park vehicles in given lanes and to
    /// check that a respawned vehicle lands on a lane; a Line2 tap leads to -12.5 and Line1 to -38.
    /// </summary>
    private static readonly float[] laneX = { -38, -12.5f, 12.5f, 38 };

    [Fact]
    public void StartRacesWithTheChosenCar()
    {
        // Ownership flags are stored before the scene loads; with them, one tier step right and
        // one car step right reach index 5, which then shows in the Player sprite, its smoke and a
        // collider 40 tall.
        PlayerPrefs.SetString("Car1", "true");
        PlayerPrefs.SetString("Car5", "true");
        Race("MoveRightTierButton", "MoveRightCarButton");
        Assert.Equal(5, ShopManagerScript.currentCarIndex);
        Assert.NotNull(GameManager.Instance);
        Assert.False(Active("bbgAnimation"));
        Assert.Equal("car5", Find("Player").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Active("Smoke5"));
        Assert.False(Active("Smoke1"));
        Assert.Equal(40, Find("Player").GetComponent<BoxCollider2D>().size.y);
    }

    [Fact]
    public void TappingALaneMovesTheCarWithATiltWhileTheRoadAndTrafficScroll()
    {
        Race();
        // Road and traffic heights are read before the tap, so the later asserts can show that
        // both moved down meanwhile.
        float road = Position("RoadPiece1").y, traffic = Position("Vehicle1").y;
        AudioSource engine = Find("Player").GetComponent<AudioSource>();
        Do("click Line2", "wait 0.1");
        Assert.Equal(-12.5f, Position("Player").x);
        Assert.Equal(1, engine.pitch);
        Assert.True(Position("RoadPiece1").y < road);
        Assert.True(Position("Vehicle1").y < traffic);

        // Within 0.3 s the car tilts and the engine pitch rises to 1.2; once the move ends, the
        // tilt is gone and the pitch is back to 1.
        Do("click Line1", "wait 0.3");
        Assert.True(Find("Player").transform.eulerAngles.z > 0);
        Assert.Equal(1.2f, engine.pitch);
        Do("wait 1.5");
        Assert.Equal(-38, Position("Player").x);
        Assert.Equal(0, Find("Player").transform.eulerAngles.z);
        Assert.Equal(1, engine.pitch);
        Do("wait 1.1");
        Assert.Equal(-38, Position("PoliceCar").x);
        // Six digits starting 000, then a nonzero digit, a digit and 0: a score from 100 to 990 in
        // steps of 10.
        Assert.Matches("^000[1-9][0-9]0$", Text("ScoreText"));
    }

    [Fact]
    public void ScoreTicksPadSpeedUpAndPlaceLaneMarkers()
    {
        GameManager game = Race();
        // Each tick adds 10 and pads to six digits: 80 shows 000090. At 100 the pooler and road
        // speeds are 2.2, compared to three decimals.
        TickFrom(game, 80);
        Assert.Equal("000090", Text("ScoreText"));
        TickFrom(game, 90);
        Assert.Equal("000100", Text("ScoreText"));
        Assert.Equal(2.2f, game.poolerScript.speed, 3);
        Assert.Equal(2.2f, game.roadScript.speed, 3);
        TickFrom(game, 950);
        Assert.Equal("000960", Text("ScoreText"));
        // At 960 only the white marker sits in the 120..150 band; the yellow one joins it at 4960.
        Assert.InRange(Position("WhiteChexLane").y, 120, 150);
        Assert.True(Position("YellowChexLane").y < -400);
        TickFrom(game, 4950);
        Assert.Equal("004960", Text("ScoreText"));
        Assert.InRange(Position("YellowChexLane").y, 120, 150);
        // 9990 becomes 010000 and 99990 becomes 100000, so padding still holds at six digits.
        TickFrom(game, 9990);
        Assert.Equal("010000", Text("ScoreText"));
        TickFrom(game, 99990);
        Assert.Equal("100000", Text("ScoreText"));
    }

    [Fact]
    public void TrafficComesBackChangesLanesAndDrifts()
    {
        GameManager game = Race();
        NoCrash();
        // The score is set straight away, without waiting for a tick.
        game.Score = 1010;
        Assert.Equal(0, Find("Obstacle2").transform.localPosition.y);
        Assert.True(WaitUntil(() => Find("Obstacle2").transform.localPosition.y > 0, 3));
        Assert.True(WaitUntil(() => Position("Vehicle1").y > 1000, 3));
        Assert.Contains(Position("Vehicle1").x, laneX);
        Assert.True(WaitUntil(() => Find("Obstacle3").transform.localPosition.x == 25.5f, 3));
    }

    [Fact]
    public void SideAndBackwardCarsTakeTheFirstFreeLane()
    {
        GameManager game = Race();
        NoCrash();
        // Vehicle1..Vehicle9 map to indices 0..8, so Skip(6) picks Vehicle7..Vehicle9.
        Transform[] vehicles = Enumerable.Range(1, 9).Select(n => Find("Vehicle" + n).transform).ToArray();
        // One vehicle is parked at y 150 in each of the four lanes; after the tick, none of
        // Vehicle7..9 is placed below 700.
        for (int i = 0; i < 4; i++)
            vehicles[i].position = new Vector3(laneX[i], 150, 0);
        TickFrom(game, 5090);
        Assert.All(vehicles.Skip(6), vehicle => Assert.True(vehicle.position.y > 700));

        // Only the leftmost lane keeps its car low. After the tick, exactly one of Vehicle7..8
        // comes in at x 38, and Vehicle9 at -12.5.
        for (int i = 1; i < 4; i++)
            vehicles[i].position = new Vector3(laneX[i], 900, 0);
        TickFrom(game, 5090);
        Assert.Single(vehicles.Skip(6).Take(2), vehicle => vehicle.position.x == 38 && vehicle.position.y > 280);
        Assert.Equal(-12.5f, vehicles[8].position.x);
        Assert.True(vehicles[8].position.y > 280);

        // Moving vehicle 0 to x 0 frees the leftmost lane, and one of Vehicle7..8 then takes -38.
        vehicles[0].position = new Vector3(0, 900, 0);
        TickFrom(game, 3140);
        Assert.Single(vehicles.Skip(6).Take(2), vehicle => vehicle.position.x == -38 && vehicle.position.y > 280);
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        GameManager game = Race();
        // After 1.1 s the pause popup is up; score and traffic stay frozen through the next second
        // and move again after resume.
        Do("click PauseGame", "wait 1.1");
        Assert.True(Active("GamePauseScreenPopup"));
        Assert.True(Active("BBG"));
        string score = Text("ScoreText");
        float traffic = Position("Vehicle1").y;
        Do("wait 1");
        Assert.Equal(score, Text("ScoreText"));
        Assert.Equal(traffic, Position("Vehicle1").y);
        Do("click ResumeGame", "wait 1");
        Assert.False(Active("GamePauseScreenPopup"));
        Assert.False(Active("BBG"));
        Assert.NotEqual(score, Text("ScoreText"));

        // Restart gives a new GameManager, clears the pause flag and shows 000010 after 0.1 s.
        Do("click PauseGame", "wait 1.1", "click RestartGame", "wait 0.1");
        Assert.NotSame(game, GameManager.Instance);
        Assert.False(GameManager.isGamePause);
        Assert.Equal("000010", Text("ScoreText"));

        Do("click PauseGame", "wait 1.1", "click HomeScreen", "wait 0.1");
        Assert.Equal("MainScreen", SceneManager.GetActiveScene().name);
        Assert.False(GameManager.isGamePause);
        Assert.NotNull(Find("ShopManager"));
    }

    [Fact]
    public void ACrashEndsTheRunAndStoresItsScore()
    {
        // The total is seeded with 500, so the stored total can be checked as 500 plus this run's
        // score.
        PlayerPrefs.SetInt("ScoreTot", 500);
        GameManager game = Race();
        // No NoCrash here: the run is left to end in a crash, which BBG becoming active marks.
        Assert.True(WaitUntil(() => Active("BBG"), 15));
        Assert.Equal(1, Logged("Particles: blastParticle"));
        Assert.Equal(1, Logged("Sound: carBlast"));
        // After the crash a lane tap is refused and logged, and the game-over popup appears only
        // after a further 1.6 s.
        Do("click Line1");
        Assert.Equal(1, Logged("Line1 takes no taps now"));
        Assert.False(Active("GameOverScreenPopUp"));
        Do("wait 1.6");
        Assert.True(Active("GameOverScreenPopUp"));
        int score = game.Score;
        Assert.Equal(Text("ScoreText"), Text("scoreTextInGameOver"));
        // No stored best exists, so this run's score is also the best shown and stored.
        Assert.Equal(Text("ScoreText"), Text("bestScoreTextInGameOver"));
        Assert.Equal(500 + score, PlayerPrefs.GetInt("ScoreTot"));
        Assert.Equal(score, PlayerPrefs.GetInt("hscore"));
        Assert.Equal(1, Logged("Leaderboard TotalScore: " + (500 + score)));
        Assert.True(Logged("Leaderboard HighScore: " + score) > 0);
        Do("wait 1");
        // A second later the player and Obstacle4 are tinted to red 0.6, and the police car sits
        // catchUpDistance behind the player in the same x.
        Assert.Equal(0.6f, Find("Player").GetComponent<SpriteRenderer>().color.r, 3);
        Assert.Equal(0.6f, Find("Obstacle4").GetComponent<SpriteRenderer>().color.r, 3);
        Assert.Equal(Position("Player").x, Position("PoliceCar").x);
        Assert.Equal(Position("Player").y - game.policeCarScript.catchUpDistance, Position("PoliceCar").y);
        int bestReports = Logged("Leaderboard HighScore");

        // A best of 100000 is higher than the run can reach. The second run must show it, keep it
        // and report no new high score, while the interstitial is logged once over both runs.
        PlayerPrefs.SetInt("hscore", 100000);
        Do("click RestartGame", "wait 0.1");
        Assert.True(WaitUntil(() => Active("GameOverScreenPopUp"), 15));
        Do("wait 1");
        Assert.Equal("100000", Text("bestScoreTextInGameOver"));
        Assert.Equal(100000, PlayerPrefs.GetInt("hscore"));
        Assert.Equal(bestReports, Logged("Leaderboard HighScore"));
        Assert.Equal(1, Logged("Ad interstitial: shown"));
    }

    [Fact]
    public void TheStoredBestShowsPaddedAtTheStart()
    {
        PlayerPrefs.SetInt("hscore", 1234);
        Race();
        // 1234 is padded to six digits.
        Assert.Equal("001234", Text("bestScoreText"));
    }

    [Fact]
    public void TheHintSlidesInWithTheNextCarAndItsCloseButtonHidesIt()
    {
        // A total of 9990 is seeded so that the purchase hint appears during the run.
        PlayerPrefs.SetInt("ScoreTot", 9990);
        Race();
        NoCrash();
        WaitForHint();
        Assert.Equal("car2", Find("car_sr_youwantdisplay").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, Logged("Ad banner: hidden"));
        // Showing the hint for car2 hides the banner and marks Car2Show; the close button sends
        // the hint to -120 and shows the banner again.
        Assert.Equal("true", PlayerPrefs.GetString("Car2Show"));
        Do("click HidePopUp");
        Assert.Equal(-120, Position("InformPopUpToPurchase").y);
        Assert.Equal(1, Logged("Ad banner: shown"));
    }

    [Fact]
    public void TheHintSlidesOutAfterFiveSecondsAndItsNextTargetGrows()
    {
        PlayerPrefs.SetInt("ScoreTot", 9990);
        // With Car2Show already set, the hint offers car3. After 6.1 s it is back at -120 with
        // car4 as its next sprite, and 3 s later it is still at -120.
        PlayerPrefs.SetString("Car2Show", "true");
        Race();
        NoCrash();
        WaitForHint();
        Assert.Equal("car3", Find("car_sr_youwantdisplay").GetComponent<SpriteRenderer>().sprite.name);
        Do("wait 6.1");
        Assert.Equal(-120, Position("InformPopUpToPurchase").y);
        Assert.Equal(1, Logged("Ad banner: shown"));
        Assert.Equal("car4", Find("car_sr_youwantdisplay").GetComponent<SpriteRenderer>().sprite.name);
        Do("wait 3");
        Assert.Equal(-120, Position("InformPopUpToPurchase").y);
    }

    [Fact]
    public void PausingSnapsTheHintAway()
    {
        PlayerPrefs.SetInt("ScoreTot", 9990);
        Race();
        NoCrash();
        WaitForHint();
        // Pausing puts the hint at -120 within 0.1 s.
        Do("click PauseGame", "wait 0.1");
        Assert.Equal(-120, Position("InformPopUpToPurchase").y);
    }

    [Fact]
    public void EachThousandUnlocksItsAchievementOnce()
    {
        GameManager game = Race();
        // Ticks reach 1000 and then 1100, yet the 1000 achievement is logged once; 1990 to 2000
        // logs the next one.
        TickFrom(game, 990);
        TickFrom(game, 1090);
        Assert.Equal(1, Logged("Achievement 1000Points: 100"));
        TickFrom(game, 1990);
        Assert.Equal(1, Logged("Achievement 2000Points: 100"));
    }

    /// <summary>
    /// Waits up to 12 s for the hint to rest at y -86, its shown height; -120 is where it rests
    /// when hidden.
    /// </summary>
    private static void WaitForHint() => Assert.True(WaitUntil(() => Position("InformPopUpToPurchase").y == -86, 12));
}
