/*
 * Builds the game's scenes in code. Register adds the builders in order, which fixes their
 * indexes, and the engine calls a builder when its scene loads. BuildSmallTown creates every
 * object through Make or Trigger, fills the scripts' inspector fields by hand, and leaves menus,
 * pickups and hospitals inactive. Because Engine skips Awake while a scene is being built, the
 * builder can set these fields in any order before any script wakes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, "SmallTown" (index 0) and "Banners" (index 1), built in code with the
/// objects, tags, components and inspector values the scripts look up. There is no art: textures
/// are blank.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Registration order gives the scene indexes, so swapping these two lines would change
        // what "load 0" loads.
        Engine.RegisterScene("SmallTown", BuildSmallTown);
        Engine.RegisterScene("Banners", BuildBanners);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name);
        // The tag is set before the object can be looked up by tag.
        go.tag = tag;
        if (parent != null)
        {
            // A parent here only links activity: children keep world positions and do not follow
            // their parent.
            go.transform.parent = parent.transform;
        }
        // Setting an inactive object active calls Engine.AwakeActive, but that returns at once
        // while a scene is being built.
        go.SetActive(active);
        return go;
    }

    static GameObject Trigger(string name, float x, float z, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject go = Make(name, parent, tag, active);
        go.transform.position = new Vector3(x, 0, z);
        // The Collider is what lets the enter, stay and exit commands accept this object.
        go.AddComponent<Collider>();
        return go;
    }

    static Text Label(string name, GameObject panel)
    {
        return Make(name, panel).AddComponent<Text>();
    }

    static Texture2D Blank(string name)
    {
        return new Texture2D { name = name };
    }

    static void BuildSmallTown()
    {
        // The Player tag is how tuchsteering and Show find the car.
        GameObject car = Trigger("PlayerCar", 0, 0, tag: "Player");
        car.AddComponent<Rigidbody>();
        Trigger("TurnCollider", 0, 0, car, "TurnCollider");
        GameObject arrowHolder = Make("ArrowHolder", car);
        arrowHolder.AddComponent<guidingArrow>().Arrow = Make("Arrow", arrowHolder, "Arrow");

        // ScoringScript finds the steering object by the tag "streess", so the tag must stay as
        // written.
        tuchsteering steering = Make("Steering", tag: "streess").AddComponent<tuchsteering>();
        steering.maxSpeed = 30;
        steering.reverseSpeed = 10;
        steering.acceleration = 10;
        // With these numbers the car reaches 30 from rest in 3 s; braking with no key held removes
        // 30 + 10 = 40 per second, so the car stops from 30 in 0.75 s.
        steering.brakeForce = 30;
        steering.CarRotationSpeed = 3;

        GameObject manager = Make("GameManager");
        guiScript gui = manager.AddComponent<guiScript>();
        LevelManager levels = manager.AddComponent<LevelManager>();
        soundScript sound = manager.AddComponent<soundScript>();
        // The order of this array decides which source Show reports as music (index 0) and which
        // as effects (index 1).
        sound.gameAudio = new[] { Make("Music", manager).AddComponent<AudioSource>(), Make("Effects", manager).AddComponent<AudioSource>() };
        manager.AddComponent<ShowAds>();
        manager.AddComponent<ScoringScript>();
        manager.AddComponent<BannerAd>();
        CrossMarket crossMarket = manager.AddComponent<CrossMarket>();
        crossMarket.tex = new[] { Blank("CrossIcon1"), Blank("CrossIcon2") };
        crossMarket.links = new[] { "https://example.com/app1", "https://example.com/app2" };
        crossMarket.backgroundTex = Blank("CrossBackground");
        crossMarket.crossMarketStyle = new GUIStyle();

        Make("InterstitialAds").AddComponent<InterstitialAdShow>();

        gui.Steering = steering.gameObject;
        gui.MainMenu = Make("MainMenu");
        gui.soundOffbtnForMenu = Make("soundOffbtnForMenu", gui.MainMenu, active: false);
        gui.levelMenu = Make("levelMenu", active: false);
        // There are 17 locks, named Lock2 to Lock18, which matches the numbers 2 to 18 of the 18
        // start points below.
        gui.LevelLocked = new GameObject[17];
        for (int i = 0; i < gui.LevelLocked.Length; i++)
        {
            // Each lock is a child of levelMenu, so it is active in the hierarchy only while that
            // menu is. Show lists locks by activeSelf, so they appear even while the menu is
            // hidden.
            gui.LevelLocked[i] = Make("Lock" + (i + 2), gui.levelMenu);
        }
        gui.PlayingModeMenu = Make("PlayingModeMenu", active: false);
        gui.speedText = Label("SpeedText", gui.PlayingModeMenu);
        gui.RemainingTimeText = Label("RemainingTimeText", gui.PlayingModeMenu);
        gui.StayFewSecondsMenu = Make("StayFewSecondsMenu", active: false);
        gui.StayFewSecondsTxt = Label("StayFewSecondsTxt", gui.StayFewSecondsMenu);
        gui.LevelCompleteMenu = Make("LevelCompleteMenu", active: false);
        gui.scoreText = Label("ScoreText", gui.LevelCompleteMenu);
        gui.nextBtnHideInLevelCmplt = Make("nextBtnHideInLevelCmplt", gui.LevelCompleteMenu, active: false);
        gui.GameOverMenu = Make("GameOverMenu", active: false);
        gui.GameOverReasonText = Label("GameOverReasonText", gui.GameOverMenu);
        gui.TimeOverImage = Make("TimeOverImage", gui.GameOverMenu, active: false);
        gui.PauseMenu = Make("PauseMenu", active: false);
        gui.QuitMenu = Make("QuitMenu", active: false);
        gui.ControlSettingMenu = Make("ControlSettingMenu", active: false);
        gui.HowToPlayMenu = Make("HowToPlayMenu", active: false);
        gui.CarFollowingCamera = Make("CarFollowingCamera", active: false);
        CamMvmBfrStrt cameraAnimation = Make("CameraAnimation").AddComponent<CamMvmBfrStrt>();
        cameraAnimation.SpeedOfCam = 5;
        cameraAnimation.CamRotationSpeed = 2;
        cameraAnimation.turnRight = 1;
        gui.CameraAnimation = cameraAnimation.gameObject;

        // The ambulance has no Collider, so the trigger commands cannot name it.
        AICarMovement ambulance = Make("AiAmbulance").AddComponent<AICarMovement>();
        ambulance.speedAiCar = 10;
        ambulance.AiCarRotationSpeed = 9;
        GameObject aiCar = Trigger("AiCar1", -50, 0);
        AICarMovement aiCarMovement = aiCar.AddComponent<AICarMovement>();
        aiCarMovement.speedAiCar = 10;
        aiCarMovement.AiCarRotationSpeed = 9;
        aiCar.AddComponent<AiCarViolation>();
        Trigger("SensorLeft1", -50, 0, aiCar).AddComponent<AlCarTurnCollider>();
        // Both sensors sit at the AI car's position and differ only in their right flag.
        Trigger("SensorRight1", -50, 0, aiCar).AddComponent<AlCarTurnCollider>().right = true;
        // TurnZone1 shares the TurnCollider tag with the car's child object.
        Trigger("TurnZone1", -50, 30, tag: "TurnCollider");

        // Level n starts at x = 100 n facing +x, picks up 60 ahead and delivers at the hospital
        // beyond. Pickups and hospitals wait inactive until a level is chosen.
        levels.startPoints = new GameObject[18];
        levels.PatientPickPoitns = new GameObject[18];
        levels.endPoints = new GameObject[18];
        for (int i = 0; i < 18; i++)
        {
            int n = i + 1;
            levels.startPoints[i] = Make("StartPoint" + n);
            levels.startPoints[i].transform.position = new Vector3(100 * n, 0, 0);
            // A yaw of 90 turns forward to +x. For n = 3, the start is (300, 0, 0), the pickup
            // (360, 0, 0), the patient (360, 0, 5) and the end point (360, 0, 80).
            levels.startPoints[i].transform.localEulerAngles = new Vector3(0, 90, 0);
            levels.PatientPickPoitns[i] = Trigger("PickPoint" + n, 100 * n + 60, 0, active: false);
            levels.PatientPickPoitns[i].AddComponent<PatientPickPoints>();
            // The patient is a child of its pickup, so it stays inactive until that pickup is
            // turned on.
            Trigger("Patient" + n, 100 * n + 60, 5, levels.PatientPickPoitns[i]).AddComponent<PatienceCollision>();
            levels.endPoints[i] = Trigger("EndPoint" + n, 100 * n + 60, 80, active: false);
            levels.endPoints[i].AddComponent<LevelCompleteScript>();
        }

        Make("HospitalSign").AddComponent<HospitalSignMovement>();
        Make("SwarmCenter").AddComponent<SwarmCenter>().speed = 30;
        // The exit road sits at (0, 0, -40), behind the car's starting position.
        Trigger("ExitRoad", 0, -40).AddComponent<ExitRoadScript>();
    }

    static void BuildBanners()
    {
        // The Banners scene holds a single object.
        Make("Banners").AddComponent<Banners>();
    }
}
