/*
 * Builds a scene by creating its GameObjects and then setting each game component's fields to the
 * objects and components it works on. Build picks MainScreen or the race, and both first call
 * Shared for the camera, screen anchors and the singleton services. Every object comes from Obj,
 * which parents, places and optionally deactivates it. Art, Text and Button each add one kind of
 * content on top of Obj. A button is a placeholder sprite with a collider and a ButtonXX whose
 * event calls the given actions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Builds the two scenes from the game's classes as the editor would lay them out. An object that a
/// field holds is named after the field, a button after the method it calls; sprites are blank
/// placeholders named after what they show.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Centres of lanes 1 to 4, so lane n is at laneX[n - 1]; the gaps are 25.5, 25 and 25.5.
    /// </summary>
    private static readonly float[] laneX = { -38, -12.5f, 12.5f, 38 };

    /// <summary>MainScreen by that name; the race scene, the only other one, for any other name.</summary>
    public static void Build(string sceneName)
    {
        // Any name other than "MainScreen" builds the race, including names of scenes that do not
        // exist.
        if (sceneName == "MainScreen")
            MainScreen();
        else
            Race();
    }

    private static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject obj = new GameObject(name);
        // The parent is set before the position, so x and y are relative to the parent; a null
        // parent puts the object at the root, and z is always 0.
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y, 0);
        // Deactivating last means an inactive object is still fully placed.
        obj.SetActive(active);
        return obj;
    }

    private static SpriteRenderer Art(string name, Transform parent, string sprite, float x = 0, float y = 0, bool active = true)
    {
        SpriteRenderer renderer = Obj(name, parent, x, y, active).AddComponent<SpriteRenderer>();
        // The sprite carries only a name, which Program.Show prints.
        renderer.sprite = new Sprite { name = sprite };
        return renderer;
    }

    private static TextMesh Text(string name, Transform parent, float x, float y, string text)
    {
        TextMesh mesh = Obj(name, parent, x, y).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    private static GameObject Button(string name, Transform parent, float x, float y, params UnityAction[] actions)
    {
        // The button's sprite is named after the button itself.
        GameObject button = Art(name, parent, name, x, y).gameObject;
        // Every button starts with a 10 by 10 tap area; the race's lane buttons widen theirs
        // afterwards.
        button.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
        ButtonXX press = button.AddComponent<ButtonXX>();
        press.Scale = new Vector3(0.1f, 0.1f, 0);
        press.invoke = new UnityEvent();
        // Listeners are added in the order given, so the Play button runs its board animations
        // before the click sound and the shop screen.
        foreach (UnityAction action in actions)
            press.invoke.AddListener(action);
        return button;
    }

    /// <summary>
    /// A root-level black cover with a BBGAnim; it starts inactive on MainScreen and active in the
    /// race.
    /// </summary>
    private static GameObject BbgAnimation(bool active) => Art("bbgAnimation", null, "black", 0, 0, active).gameObject.AddComponent<BBGAnim>().gameObject;

    /// <summary>What both scenes hold: the camera, its corner anchors, sounds, ads and leaderboards.</summary>
    private static void Shared()
    {
        GameObject cameraObject = Obj("Main Camera");
        // The camera sits at z -10, behind the objects, which are all at z 0 except the purchase
        // hint.
        cameraObject.transform.localPosition = new Vector3(0, 0, -10);
        Camera camera = cameraObject.AddComponent<Camera>();
        // 75 / 0.5625 gives a half height of about 133.3, so on a 1080 by 1920 screen the view is
        // 2 × 133.3 × 0.5625 = 150 units wide, x from -75 to 75.
        camera.orthographicSize = 75 / (1080 / 1920f);
        cameraObject.AddComponent<ScreenWiseSet>();
        // Each of the four corner anchors is given the same camera.
        Obj("NE_Reposition").AddComponent<NE_Reposition>().cam = camera;
        Obj("NW_Reposition").AddComponent<NW_Reposition>().cam = camera;
        Obj("SE_Reposition").AddComponent<SE_Reposition>().cam = camera;
        Obj("SW_Reposition").AddComponent<SW_Reposition>().cam = camera;
        Art("Background", null, "background").gameObject.AddComponent<ScaleWithScreenSize>();

        GameObject clicks = Obj("PlayButtonScrtipt");
        // PlayButtonScrtipt and SoundManager play through GetComponent<AudioSource>, so each gets
        // its AudioSource on the same object.
        clicks.AddComponent<AudioSource>();
        clicks.AddComponent<PlayButtonScrtipt>().clickClip = new AudioClip { name = "click" };
        GameObject sounds = Obj("SoundManager");
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<SoundManager>();

        AllInOne ads = Obj("AllInOne").AddComponent<AllInOne>();
        ads.bannerId = "banner";
        ads.interstitialId = "interstitial";
        LeaderBordForAndroid boards = Obj("LeaderBordForAndroid").AddComponent<LeaderBordForAndroid>();
        boards.totalScoreLeaderboard = "TotalScore";
        boards.highScoreLeaderboard = "HighScore";
        // Range(1, 10) gives "1000Points" to "10000Points", so entry k - 1 belongs to k thousand
        // points.
        boards.scoreAchivements = Enumerable.Range(1, 10).Select(k => k + "000Points").ToArray();
        // Range(2, 11) gives "Car2Bought" to "Car12Bought", so entry 0 belongs to car 2.
        boards.carAchivements = Enumerable.Range(2, 11).Select(n => "Car" + n + "Bought").ToArray();
    }

    private static void MainScreen()
    {
        // Shared runs first so the camera and the singletons are there before the screen objects.
        Shared();
        ShopManagerScript shop = Obj("ShopManager").AddComponent<ShopManagerScript>();
        GameObject mainScreen = Obj("mainScreen");
        // The shop screen starts hidden; the Play button's last action shows it.
        GameObject shopScreen = Obj("shopScreen", active: false);
        shop.mainScreen = mainScreen;
        shop.shopScreen = shopScreen;

        // The top board starts at x 200 and the bottom board at x -200, outside the 150-wide view.
        MoveBord topBoard = Art("TopBoard", mainScreen.transform, "topBoard", 200, 0).gameObject.AddComponent<MoveBord>();
        topBoard.isUp = true;
        // The track road hangs under mainScreen like the boards.
        topBoard.trackRoad = Art("trackRoad", mainScreen.transform, "trackRoad", 0, -100).transform;
        MoveBord bottomBoard = Art("BottomBoard", mainScreen.transform, "bottomBoard", -200, 0).gameObject.AddComponent<MoveBord>();
        Button("Play", mainScreen.transform, 0, -20, topBoard.CallAnimUp, bottomBoard.CallAnimUp, topBoard.CallAnimUpTrack,
            () => PlayButtonScrtipt.instance.PlayButton(), () => shopScreen.SetActive(true));

        Transform screen = shopScreen.transform;
        // Tier art sits 150 apart in x under tierParent: Tier1 at 0, Tier2 at 150, Tier3 at 300,
        // Tier4 at 450.
        shop.tierParent = Obj("tierParent", screen, 0, 60).transform;
        shop.carSelectionsParent = new Transform[4];
        shop.CarsTickMark = new GameObject[12];
        shop.carSprites = new Sprite[11];
        for (int tier = 0; tier < 4; tier++)
        {
            Art("Tier" + (tier + 1), shop.tierParent, "tier" + (tier + 1), 150 * tier);
            // Only the first tier's row of cars starts active.
            shop.carSelectionsParent[tier] = Obj("carSelectionsParent" + (tier + 1), screen, 0, 0, tier == 0).transform;
            for (int car = 0; car < 3; car++)
            {
                // Cars are numbered 1 to 12 across tiers; tier index 2, car index 1 gives 2 × 3 +
                // 1 + 1 = 8.
                int n = tier * 3 + car + 1;
                SpriteRenderer carArt = Art("Car" + n, shop.carSelectionsParent[tier], "car" + n, 150 * car);
                // Each tick mark is an inactive child of its car's art, stored at index n - 1.
                shop.CarsTickMark[n - 1] = Obj("CarsTickMark" + n, carArt.transform, 20, 20, false);
                // carSprites holds only cars 2 to 12, so car 2 is at index 0 and car 1 has no
                // entry, the same indexing as carAchivements.
                if (n > 1)
                    shop.carSprites[n - 2] = carArt.sprite;
            }
        }
        // The selected tier starts as the first tier's row, the only one active.
        shop.SelectedTier = shop.carSelectionsParent[0];

        GameObject leftCar = Button("MoveLeftCarButton", screen, -60, 0, shop.Action_MoveLeftCarButton);
        GameObject rightCar = Button("MoveRightCarButton", screen, 60, 0, shop.Action_MoveRightCarButton);
        GameObject leftTier = Button("MoveLeftTierButton", screen, -60, 60, shop.Action_MoveLeftTierButton);
        GameObject rightTier = Button("MoveRightTierButton", screen, 60, 60, shop.Action_MoveRightTierButton);
        // The shop keeps each arrow's collider and sprite renderer as well as its listener.
        shop.leftButtonCarCol = leftCar.GetComponent<BoxCollider2D>();
        shop.rightButtonCarCol = rightCar.GetComponent<BoxCollider2D>();
        shop.leftButtonTierCol = leftTier.GetComponent<BoxCollider2D>();
        shop.rightButtontierCol = rightTier.GetComponent<BoxCollider2D>();
        shop.sr_left_car = leftCar.GetComponent<SpriteRenderer>();
        shop.sr_right_car = rightCar.GetComponent<SpriteRenderer>();
        shop.sr_left_tier = leftTier.GetComponent<SpriteRenderer>();
        shop.sr_right_tier = rightTier.GetComponent<SpriteRenderer>();

        shop.UnlockButton = Button("UnlockButton", screen, 0, -60, shop.Action_UnlockButton);
        // The unlock and start buttons share the spot at (0, -60).
        shop.StartButton = Button("StartGame", screen, 0, -60, shop.Action_StartGame);
        Button("MoveToHome", screen, -60, 110, shop.Action_MoveToHome);
        shop.ScoreText = Text("ScoreText", screen, 40, 110, "");
        shop.tierTextDescription = Text("tierTextDescription", screen, 0, 90, "   Coupe cars\nto purchase tier");
        shop.priceTagTier = Text("priceTagTier", screen, 40, 90, "$2.99");
        // The in-app tier button is a child of the price tag and sits on it.
        Button("PurchaseTierByInApp", shop.priceTagTier.transform, 0, 0, shop.Action_PurchaseTierByInApp);

        // The dark backdrop and the purchase popup start hidden.
        shop.BBG = Art("BBG", screen, "black", active: false).gameObject;
        shop.PurchasePopUp = Obj("PurchasePopUp", screen, active: false);
        Transform popUp = shop.PurchasePopUp.transform;
        shop.purchaseCoinText = Text("purchaseCoinText", popUp, 0, 20, "");
        shop.priceTagCar = Text("priceTagCar", popUp, 0, 0, "");
        // The popup's car picture starts as car 2.
        shop.purchasePopUpCarSprite = Art("purchasePopUpCarSprite", popUp, "car2", 0, 40);
        Button("PurchaseByScorePoint", popUp, -30, -30, shop.Action_PurchaseByScorePoint);
        Button("PurchaseCarByInApp", popUp, 30, -30, shop.Action_PurchaseCarByInApp);
        Button("ClosePurchasePopUp", popUp, 40, 50, shop.Action_ClosePurchasePopUp);
        shop.bbgAnimation = BbgAnimation(false);
    }

    private static void Race()
    {
        Shared();
        GameObject manager = Obj("GameManager");
        // The game manager carries the "GameController" tag.
        manager.tag = "GameController";
        GameManager game = manager.AddComponent<GameManager>();

        RoadMovePoolling road = Obj("Road").AddComponent<RoadMovePoolling>();
        // Two pieces 300 high at y 0 and 300 match RoadMovePoolling's pieceHeight, so a piece
        // reaching -300 jumps to 300.
        road.roadPieces = new[] { Art("RoadPiece1", road.transform, "road").transform, Art("RoadPiece2", road.transform, "road", 0, 300).transform };
        // Both lane markers start at y -400 under Road and scroll with it through laneMarkers.
        game.WhiteChexLane = Art("WhiteChexLane", road.transform, "whiteChexLane", 0, -400).transform;
        game.YellowChexLane = Art("YellowChexLane", road.transform, "yellowChexLane", 0, -400).transform;
        road.laneMarkers = new[] { game.WhiteChexLane, game.YellowChexLane };
        game.roadScript = road;

        // The player starts in lane 2 (x -12.5) at y -80, with the same 16 by 36 collider as each
        // obstacle.
        GameObject player = Art("Player", null, "car1", laneX[1], -80).gameObject;
        player.AddComponent<BoxCollider2D>().size = new Vector2(16, 36);
        AudioSource engine = player.AddComponent<AudioSource>();
        PlayerScript playerScript = player.AddComponent<PlayerScript>();
        PlayerSelectionCar selection = player.AddComponent<PlayerSelectionCar>();
        // There are 13 sprites, car1 to car12 at indices 0 to 11 and defaultCar at index 12.
        selection.carsSprites = Enumerable.Range(1, 12).Select(n => new Sprite { name = "car" + n }).Append(new Sprite { name = "defaultCar" }).ToArray();
        // There is one inactive smoke object per car, all under the player at (0, -20).
        selection.smokeParticles = Enumerable.Range(1, 12).Select(n => Obj("Smoke" + n, player.transform, 0, -20, false)).ToArray();

        InputManager input = Obj("InputManager").AddComponent<InputManager>();
        input.Player = player.transform;
        input.playerAudioSource = engine;
        UnityAction[] laneTaps = { input.Action_Line1, input.Action_Line2, input.Action_Line3, input.Action_Line4 };
        // Button n calls the input manager's lane n action and sits over lane n at y -90.
        Transform[] lines = Enumerable.Range(0, 4).Select(i => Button("Line" + (i + 1), null, laneX[i], -90, laneTaps[i]).transform).ToArray();
        foreach (Transform line in lines)
            line.GetComponent<BoxCollider2D>().size = new Vector2(25, 90);
        input.Line1 = lines[0];
        input.Line2 = lines[1];
        input.Line3 = lines[2];
        input.Line4 = lines[3];

        // The police car starts in the player's lane, 50 units behind it.
        GameObject police = Art("PoliceCar", null, "policeCar", laneX[1], -130).gameObject;
        game.policeCarScript = police.AddComponent<PoliceCarMove>();
        game.policeCarScript.player = player.transform;
        playerScript.policeCar = police.transform;
        playerScript.inputScript = input;
        playerScript.blastParticle = Obj("blastParticle").AddComponent<ParticleSystem>();
        playerScript.onBlastSmokeParticle = Obj("onBlastSmokeParticle").AddComponent<ParticleSystem>();

        // Nine cars a lane's row apart; the first ones keep to lanes 2 and 1 clear for a few seconds.
        int[] lanes = { 3, 4, 3, 2, 4, 1, 3, 2, 4 };
        game.ObstacleCarParent = Obj("ObstacleCarParent");
        game.poolerScript = game.ObstacleCarParent.AddComponent<PoolingScriptList>();
        game.poolerScript.vehicles = new Transform[lanes.Length];
        for (int i = 0; i < lanes.Length; i++)
        {
            // The slots are what PoolingScriptList moves. Slot i is at y 200 + 150i, from 200 up
            // to 1400. Its x is its lane's centre, so lanes[0] = 3 gives x 12.5.
            Transform slot = Obj("Vehicle" + (i + 1), game.ObstacleCarParent.transform, laneX[lanes[i] - 1], 200 + 150 * i).transform;
            // Obstacle sprites cycle through obstacleCar1 to obstacleCar3.
            GameObject car = Art("Obstacle" + (i + 1), slot, "obstacleCar" + (i % 3 + 1)).gameObject;
            car.tag = "ObstacleVehicle";
            car.AddComponent<BoxCollider2D>().size = new Vector2(16, 36);
            car.AddComponent<AudioSource>();
            // Slots 3 and 7 change lanes by 25.5, the gap between lanes 1 and 2.
            if (i == 2 || i == 6)
                car.AddComponent<LaneChangerVehicle>().moveFloatValForLane = 25.5f;
            if (i == 1)
                car.AddComponent<SpeedWise>();
            // Slot 9 gets a SpeedWise speed of -4; slot 2 keeps the default.
            if (i == 8)
                car.AddComponent<SpeedWise>().speed = -4;
            game.poolerScript.vehicles[i] = slot;
        }

        game.sideAndBackwardVehicleScript = Obj("IdleLaneDetector").AddComponent<IdleLaneDetector>();
        IdleLaneDetector detector = game.sideAndBackwardVehicleScript;
        // The lane points sit at y 300 over each lane centre.
        Transform[] lanePoints = Enumerable.Range(0, 4).Select(i => Obj("lane" + (i + 1) + "Pos", detector.transform, laneX[i], 300).transform).ToArray();
        detector.lane1Pos = lanePoints[0];
        detector.lane2Pos = lanePoints[1];
        detector.lane3Pos = lanePoints[2];
        detector.lane4Pos = lanePoints[3];
        // The side vehicles are slots 7 and 8 and the backward one is slot 9, the slot given speed
        // -4.
        detector.allSideVehicle = new[] { game.poolerScript.vehicles[6], game.poolerScript.vehicles[7] };
        detector.allBackwardVehicle = new[] { game.poolerScript.vehicles[8] };

        // The race's score text starts as "00000"; the purchase hint reads the same TextMesh.
        game.ScoreText = Text("ScoreText", null, -40, 120, "00000");
        game.bestScoreText = Text("bestScoreText", null, 0, 120, "");
        Button("PauseGame", null, 60, 120, game.Action_PauseGame);
        game.BBG = Art("BBG", null, "black", active: false).gameObject;
        game.GamePauseScreenPopup = Obj("GamePauseScreenPopup", active: false);
        Transform pause = game.GamePauseScreenPopup.transform;
        Button("ResumeGame", pause, 0, 20, game.Action_ResumeGame);
        Button("HomeScreen", pause, -20, -20, game.Action_HomeScreen);
        Button("RestartGame", pause, 20, -20, game.Action_RestartGame);
        game.GameOverScreenPopUp = Obj("GameOverScreenPopUp", active: false);
        Transform over = game.GameOverScreenPopUp.transform;
        game.scoreTextInGameOver = Text("scoreTextInGameOver", over, 0, 30, "");
        game.bestScoreTextInGameOver = Text("bestScoreTextInGameOver", over, 0, 10, "");
        // These carry the same names and actions as the pause popup's HomeScreen and RestartGame
        // buttons.
        Button("HomeScreen", over, -20, -20, game.Action_HomeScreen);
        Button("RestartGame", over, 20, -20, game.Action_RestartGame);
        game.carBlastClip = new AudioClip { name = "carBlast" };
        // In the race the cover starts active, unlike on MainScreen.
        game.bbgAnimation = BbgAnimation(true);

        GameObject hint = Art("InformPopUpToPurchase", null, "purchaseHint", 0, -120).gameObject;
        hint.transform.localPosition.z = 10;
        InformPopUpToPurchase inform = hint.AddComponent<InformPopUpToPurchase>();
        // The hint has 12 car sprites with no defaultCar entry, unlike the player's list.
        inform.Cars = Enumerable.Range(1, 12).Select(n => new Sprite { name = "car" + n }).ToArray();
        // The hint's car picture starts as car 2.
        inform.car_sr_youwantdisplay = Art("car_sr_youwantdisplay", hint.transform, "car2", -20, 0);
        inform.ScoreText = game.ScoreText;
        Button("HidePopUp", hint.transform, 30, 0, inform.HidePopUp);
    }
}
