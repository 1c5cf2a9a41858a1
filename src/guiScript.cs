/*
 * Drives the menu flow and play session for one scene. A singleton MonoBehaviour keeps the current
 * screen in mainState and switches menu GameObjects on and off to match. It polls the Escape key
 * every frame to step back through screens, and touch buttons write the public keyPressed flags,
 * which are reachable through GameMangInstance. Pausing sets Time.timeScale to 0 and disables the
 * tuchsteering component on the object tagged streess; resuming, restarting and advancing undo
 * both. Restart and next-level use LevelManager.levelState to pick a start point, then reset the
 * countdown held by ScoringScript.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Awake publishes this instance statically. Any script that reads GameMangInstance before that
/// Awake has run gets null.
/// </summary>
public class guiScript : MonoBehaviour {

	/// <summary>
	/// StartGame swaps this pair, turning the follow camera on and the animated camera off.
	/// </summary>
	public GameObject CarFollowingCamera;
    public GameObject CameraAnimation;

	public GameObject MainMenu;
	public GameObject levelMenu;
	public GameObject PlayingModeMenu;
	public GameObject LevelCompleteMenu;
	public GameObject GameOverMenu;
	public GameObject PauseMenu;
	public GameObject QuitMenu;
	public GameObject ControlSettingMenu;
	public GameObject HowToPlayMenu;
	public GameObject TimeOverImage;
	public GameObject ViolationAreaForLevel;
	public GameObject StayFewSecondsMenu;
    /// <summary>
    /// RestartGame hides this object, and nothing in this class shows it again.
    /// </summary>
    public GameObject nextBtnHideInLevelCmplt;
	/// <summary>
	/// Found by the Player tag in Awake and moved to start points by RestartGame and GoToNextLevel.
	/// If no object has that tag when Awake runs, this is null and those moves throw.
	/// </summary>
	private GameObject player;
	public GameObject soundOffbtnForMenu;

    public GameObject[] LevelLocked;

	public GameObject Steering;
	public GameObject GreenCircle1;
	public GameObject GreenCircle2;
	public GameObject GrayCircle1;
	public GameObject GrayCircle2;

	/// <summary>
	/// Held-input flags: each Down handler sets one true and the matching Up handler clears it.
	/// RestartGame and GoToNextLevel clear only speed, right and left; Start clears right, left and
	/// brake.
	/// </summary>
	public bool keyPressedSpeed;
	public bool keyPressedRight;
	public bool keyPressedLeft;
	public bool keyPressedBrake;
	public bool keyPressedReverse;
	
	#region texts
	public Text speedText;
	public Text scoreText;
	public Text GameOverReasonText;
	public Text RemainingTimeText;
	public Text StayFewSecondsTxt;
	#endregion

	/// <summary>
	/// Start sets this to 2; this class never reads it.
	/// </summary>
	public int RotationControl;

	/// <summary>
	/// Decides where Escape or the settings exit button returns. Both pause paths set it true,
	/// while resuming and Start set it false, which sends the settings screen back to the main
	/// menu.
	/// </summary>
	public bool SettingMenuInPauseMenu;

	/// <summary>
	/// The current screen; EscapeFunction branches on it. GameOverMenu, LevelCompleteMenu and
	/// PauseMenu-without-settings each have their own rules, and the first two have no Escape
	/// branch, so Escape does nothing there.
	/// </summary>
	public enum MainState
	{
		MainMenu,
		LevelMenu,
		PlayingMenu,
		GameOverMenu,
		PauseMenu,
		LevelCompleteMenu,
		HowToPlayMenu,
		SettingMenu,
		QuitMenu,
	};

	public MainState mainState = MainState.MainMenu;

	public bool paddleForward;
	
	public bool RenewLicenseButton;
	/// <summary>
	/// Holds the instance whose Awake ran last. If a reloaded scene contains this script, the new
	/// copy's Awake overwrites it.
	/// </summary>
	private static guiScript gameMangInstance;
	
	public static guiScript GameMangInstance
	{
		
		get{ return gameMangInstance;}
		
	}
	
	/// <summary>
	/// Unity runs every Awake before any Start, so other scripts can use GameMangInstance from
	/// their own Start. FindGameObjectWithTag returns null when no object has the streess tag, and
	/// the GetComponent call on the next line then throws.
	/// </summary>
	void Awake(){
		
		gameMangInstance = this;
		
		player = GameObject.FindGameObjectWithTag("Player");
		
		GameObject.FindGameObjectWithTag ("streess").GetComponent<tuchsteering>().enabled = true;
		
	}
	
	// Use this for initialization
	void Start () {
		
		keyPressedRight = false;
		keyPressedLeft = false;
		keyPressedBrake = false;
		
		// Only the main and level menus are set here; the other menus keep the active state saved
		// in the scene.
		MainMenu.SetActive(true);
		levelMenu.SetActive (false);
		mainState = MainState.MainMenu;
		
		SettingMenuInPauseMenu = false;
		
		// Time.timeScale is global and survives scene loads, so it is reset here in case the scene
		// was reached while paused.
		Time.timeScale = 1;
		
		RotationControl = 2;

		paddleForward = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Unity calls Update even when timeScale is 0. That is what lets the Escape check resume
		// from pause.
		EscapeFunction ();
		
	}
	
	public void SoundBtnTap(){
		
		// Track 0's mute flag picks the direction, and tracks 0 and 1 are then set together.
		// musicstate stores 1 for muted and 0 for on. For example, a tap while track 0 is muted
		// stores 0, unmutes both tracks and hides the sound-off marker.
		if (soundScript.SoundInstance.gameAudio [0].mute) {
			
			PlayerPrefs.SetInt("musicstate", 0);
			
			soundScript.SoundInstance.gameAudio[0].mute = false;
			soundScript.SoundInstance.gameAudio[1].mute = false;
			
			soundOffbtnForMenu.SetActive(false);
			
		} else {
			
			PlayerPrefs.SetInt("musicstate", 1);
			
			soundScript.SoundInstance.gameAudio[0].mute = true;
			soundScript.SoundInstance.gameAudio[1].mute = true;
			
			soundOffbtnForMenu.SetActive(true);
			
		}
		
	}
	
	/// <summary>
	/// The on-screen counterpart of the HowToPlayMenu Escape branch in EscapeFunction.
	/// </summary>
	public void HowToPlayQuitFun(){
		
		HowToPlayMenu.SetActive(false);
		MainMenu.SetActive(true);
		mainState = MainState.MainMenu;
		
	}
	
	public void HowToPlayShowFun(){
		
		HowToPlayMenu.SetActive(true);
		MainMenu.SetActive(false);
		mainState = MainState.HowToPlayMenu;
		
	}
	
	/// <summary>
	/// A hand-made screen stack in which each state has at most one Escape reaction. The if/else
	/// chain tests mainState once per call, so one key press moves at most one step, even when the
	/// matched branch changes mainState.
	/// </summary>
	public void EscapeFunction(){
		
		if (mainState == MainState.MainMenu) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				// The ad helper is called before the quit prompt opens.
				ShowAds.ShowStartApp();
				QuitMenu.SetActive(true);
				MainMenu.SetActive (false);
				mainState = MainState.QuitMenu;
			}
		} else if (mainState == MainState.QuitMenu) {
			
			if (Input.GetKeyDown (KeyCode.Escape)) {
				
				QuitMenu.SetActive (false);
				MainMenu.SetActive (true);
				mainState = MainState.MainMenu;
				
			}
		} else if (mainState == MainState.SettingMenu) {
			
			// Settings opened from pause leave the pause menu active underneath. Going back
			// therefore only hides the settings panel and restores the PauseMenu state.
			if (SettingMenuInPauseMenu) {
				
				if (Input.GetKeyDown (KeyCode.Escape)) {
					
					ControlSettingMenu.SetActive (false);
					mainState = MainState.PauseMenu;
					
				}
				
			} else {
				
				if (Input.GetKeyDown (KeyCode.Escape)) {
					
					ControlSettingMenu.SetActive (false);
					MainMenu.SetActive (true);
					mainState = MainState.MainMenu;
					
				}
				
			}
			
		} else if (mainState == MainState.HowToPlayMenu) {
			
			if (Input.GetKeyDown (KeyCode.Escape)) {
				
				MainMenu.SetActive(true);
				HowToPlayMenu.SetActive(false);
				mainState = MainState.MainMenu;
				
			}
			
		} else if (mainState == MainState.LevelMenu) {
			
			if (Input.GetKeyDown(KeyCode.Escape)) {
				
				MainMenu.SetActive(true);
				levelMenu.SetActive (false);
				mainState = MainState.MainMenu;
				
			}
			
		} else if (mainState == MainState.PlayingMenu) {
			
			// Unlike PauseInPlayingMood, this pause makes no ad call, leaves the steering
			// component enabled and does not mute track 0.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				
				PauseMenu.SetActive(true);
				PlayingModeMenu.SetActive(false);
				mainState = MainState.PauseMenu;
				
				SettingMenuInPauseMenu = true;
				
				// At a timeScale of 0, scaled motion and pending Invoke timers stop, but Update
				// and this key check keep running.
				Time.timeScale = 0;
				
			}
			
		} else if (mainState == MainState.PauseMenu) {
			
			if (Input.GetKeyDown (KeyCode.Escape)) {
				
				// Resuming with the back key does what the resume button does.
				PlayInPauseMode ();
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Of the menus, only levelMenu is hidden here; MainMenu is left as it is.
	/// </summary>
	public void StartGame(){
		
		PlayingModeMenu.SetActive (true);

		CarFollowingCamera.SetActive (true);
        CameraAnimation.SetActive(false);

		levelMenu.SetActive (false);

		mainState = MainState.PlayingMenu;
		
	}
	
	/// <summary>
	/// SettingMenuInPauseMenu is not changed here. Its value, which both pause paths set to true,
	/// later tells the exit paths whether to return to pause or to the main menu. Hiding MainMenu
	/// has no effect if it is already inactive.
	/// </summary>
	public void ControlSettingFun(){
		
		mainState = MainState.SettingMenu;
		
		ControlSettingMenu.SetActive (true);
		MainMenu.SetActive (false);
		
	}
	
	/// <summary>
	/// Acts only while mainState is SettingMenu. In any other state both branches are skipped and
	/// nothing changes.
	/// </summary>
	public void ControlSettingExitFun(){
		
		if (!SettingMenuInPauseMenu) {
			
			if (mainState == MainState.SettingMenu) {
				
				ControlSettingMenu.SetActive (false);
				MainMenu.SetActive (true);
				mainState = MainState.MainMenu;
				
			}
		} else if (SettingMenuInPauseMenu && mainState == MainState.SettingMenu) {

			ControlSettingMenu.SetActive (false);
			mainState = MainState.PauseMenu;
			
		}
		
	}

	/// <summary>
	/// Same effect as the LevelMenu Escape branch, for the on-screen back button.
	/// </summary>
	public void backFromLevles(){
		
		MainMenu.SetActive(true);
		levelMenu.SetActive (false);
		mainState = MainState.MainMenu;
		
	}
	
	/// <summary>
	/// The steering component stays disabled until PlayInPauseMode, RestartGame or GoToNextLevel
	/// turns it back on. Only track 0 is muted, and musicstate is not written, so the saved sound
	/// preference is kept.
	/// </summary>
	public void PauseInPlayingMood(){
		
		GameObject.FindGameObjectWithTag ("streess").GetComponent<tuchsteering>().enabled = false;
		
		ShowAds.ShowUnityadd();
		
		PauseMenu.SetActive (true);
		PlayingModeMenu.SetActive (false);
		
		soundScript.SoundInstance.gameAudio[0].mute = true;
		
		mainState = MainState.PauseMenu;
		
		SettingMenuInPauseMenu = true;
		
		// Set last. A timeScale of 0 also holds any pending Invoke until a resume path sets it
		// back to 1.
		Time.timeScale = 0;
		
	}
	
	/// <summary>
	/// Unmutes track 0 unless the stored preference says muted, so a player who muted on the
	/// menu stays muted after resuming. A missing musicstate counts as sound on.
	/// </summary>
	public void PlayInPauseMode(){
		
		GameObject.FindGameObjectWithTag ("streess").GetComponent<tuchsteering>().enabled = true;
		
		PlayingModeMenu.SetActive(true);
		PauseMenu.SetActive (false);
		mainState = MainState.PlayingMenu;
		
		Time.timeScale = 1;
		
		SettingMenuInPauseMenu = false;
		
		if (PlayerPrefs.GetInt ("musicstate") == 0) {
			
			soundScript.SoundInstance.gameAudio[0].mute = false;
		}
		
	}
	
	/// <summary>
	/// Invoke calls this by its string name from GoToNextLevel, so renaming the method breaks that
	/// call without a compile error. It looks the player up by tag each time rather than using the
	/// cached player field.
	/// </summary>
	public void Kinematic()
	{
		GameObject.FindWithTag("Player").rigidbody.isKinematic=false;
	}

	/// <summary>
	/// Advances levelState by one, then moves the player to startPoints[n], where n is the new
	/// level number minus one. It also resets the countdown and activates that level's pickup and
	/// end objects. For example, from Level4 it sets currLevel to 5, uses index 4 and gives 130
	/// seconds.
	/// </summary>
	public void GoToNextLevel() {

		GameObject.FindGameObjectWithTag ("streess").GetComponent<tuchsteering>().enabled = true;

		keyPressedRight = false;
		keyPressedLeft = false;
		LevelManager.Instance.FollowEndPoint = false;
		GameMangInstance.keyPressedSpeed = false;
		// Invoke counts scaled time. timeScale is set to 1 a few lines below in this same call, so
		// the 0.2 second wait runs even if the game was frozen when this was called.
		Invoke("Kinematic",0.2f);
		
		LevelCompleteMenu.SetActive (false);
		
		// Re-enables the two level components, as RestartGame also does.
		LevelManager.Instance.enabled = true;
		PatientPickPoints.Instance.enabled = true;

		PlayingModeMenu.SetActive(true);

		Time.timeScale = 1;
		mainState = MainState.PlayingMenu;

			// Countdown by new level: 150 s for levels 2 to 4, 130 s for 5 to 8, 110 s for 9 to 16
			// and 100 s for 17 and 18, the same values RestartGame uses. Level18 has no branch, so
			// from it the menus switch to play but the level, position and timer stay unchanged.
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level1) {
				
				LevelManager.Instance.currLevel = 2;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level2;

				// Both position and forward are copied, so the car starts facing along the start
				// marker.
				player.transform.position = LevelManager.Instance.startPoints[1].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[1].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 150f;

				LevelManager.Instance.PatientPickPoitns[1].SetActive(true);
				LevelManager.Instance.endPoints[1].SetActive(true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level2) {
				
				LevelManager.Instance.currLevel = 3;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level3;
				
				player.transform.position = LevelManager.Instance.startPoints[2].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[2].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 150f;

				LevelManager.Instance.PatientPickPoitns[2].SetActive(true);
				LevelManager.Instance.endPoints[2].SetActive(true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level3) {
				
				LevelManager.Instance.currLevel = 4;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level4;
				
				player.transform.position = LevelManager.Instance.startPoints[3].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[3].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 150f;

				LevelManager.Instance.PatientPickPoitns[3].SetActive(true);
				LevelManager.Instance.endPoints[3].SetActive(true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level4) {
				
				LevelManager.Instance.currLevel = 5;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level5;
				
				player.transform.position = LevelManager.Instance.startPoints[4].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[4].transform.forward;

				ScoringScript.ScoringInstance.SecondsRemainig = 130f;

				LevelManager.Instance.PatientPickPoitns[4].SetActive (true);
				LevelManager.Instance.endPoints [4].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level5) {
				
				LevelManager.Instance.currLevel = 6;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level6;

				player.transform.position = LevelManager.Instance.startPoints[5].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[5].transform.forward;

				ScoringScript.ScoringInstance.SecondsRemainig = 130f;

				LevelManager.Instance.PatientPickPoitns[5].SetActive (true);
				LevelManager.Instance.endPoints [5].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level6) {
				
				LevelManager.Instance.currLevel = 7;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level7;
				
				player.transform.position = LevelManager.Instance.startPoints[6].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[6].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 130f;

				LevelManager.Instance.PatientPickPoitns[6].SetActive (true);
				LevelManager.Instance.endPoints [6].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level7) {
				
				LevelManager.Instance.currLevel = 8;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level8;
				
				player.transform.position = LevelManager.Instance.startPoints[7].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[7].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 130f;

				LevelManager.Instance.PatientPickPoitns[7].SetActive (true);
				LevelManager.Instance.endPoints [7].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level8) {
				
				LevelManager.Instance.currLevel = 9;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level9;
				
				player.transform.position = LevelManager.Instance.startPoints[8].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[8].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;

				LevelManager.Instance.PatientPickPoitns[8].SetActive (true);
				LevelManager.Instance.endPoints [8].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level9) {
				
				LevelManager.Instance.currLevel = 10;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level10;
				
				player.transform.position = LevelManager.Instance.startPoints[9].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[9].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;

				LevelManager.Instance.PatientPickPoitns[9].SetActive (true);
				LevelManager.Instance.endPoints [9].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level10) {
				
				LevelManager.Instance.currLevel = 11;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level11;
				
				player.transform.position = LevelManager.Instance.startPoints[10].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[10].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;

				LevelManager.Instance.PatientPickPoitns[10].SetActive (true);
				LevelManager.Instance.endPoints [10].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level11) {
				
				LevelManager.Instance.currLevel = 12;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level12;
				
				player.transform.position = LevelManager.Instance.startPoints[11].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[11].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;

				LevelManager.Instance.PatientPickPoitns[11].SetActive (true);
				LevelManager.Instance.endPoints [11].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level12) {
				
				LevelManager.Instance.currLevel = 13;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level13;
				
				player.transform.position = LevelManager.Instance.startPoints[12].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[12].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;

				LevelManager.Instance.PatientPickPoitns[12].SetActive (true);
				LevelManager.Instance.endPoints [12].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level13) {
				
				LevelManager.Instance.currLevel = 14;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level14;
				
				player.transform.position = LevelManager.Instance.startPoints[13].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[13].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;

				LevelManager.Instance.PatientPickPoitns[13].SetActive (true);
				LevelManager.Instance.endPoints [13].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level14) {
				
				LevelManager.Instance.currLevel = 15;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level15;
				
				player.transform.position = LevelManager.Instance.startPoints[14].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[14].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;

				LevelManager.Instance.PatientPickPoitns[14].SetActive (true);
				LevelManager.Instance.endPoints [14].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level15) {
				
				LevelManager.Instance.currLevel = 16;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level16;
				
				player.transform.position = LevelManager.Instance.startPoints[15].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[15].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;

				LevelManager.Instance.PatientPickPoitns[15].SetActive (true);
				LevelManager.Instance.endPoints [15].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level16) {
				
				LevelManager.Instance.currLevel = 17;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level17;
				
				player.transform.position = LevelManager.Instance.startPoints[16].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[16].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 100f;

				LevelManager.Instance.PatientPickPoitns[16].SetActive (true);
				LevelManager.Instance.endPoints [16].SetActive (true);
				
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level17) {
				
				LevelManager.Instance.currLevel = 18;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level18;
				
				player.transform.position = LevelManager.Instance.startPoints[17].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[17].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 100f;

				LevelManager.Instance.PatientPickPoitns[17].SetActive (true);
				LevelManager.Instance.endPoints [17].SetActive (true);
				
			}
		
	}
	
	//////// Button Press ////
	
	public void KeyDownEvent()
	{
		// Each Down/Up pair brackets a hold, and the flag stays true from press to release. If a
		// release never arrives, speed, left or right stays true until RestartGame or
		// GoToNextLevel clears it.
		keyPressedSpeed = true;
	}
	
	public void KeyUpEvent()
	{
		keyPressedSpeed = false;
	}
	
	public void KeyDownEventForReverse()
	{
		keyPressedReverse = true;
	}
	
	public void KeyUpEventForReverse()
	{
		keyPressedReverse = false;
	}
	
	public void KeyDownRightRotation()
	{
		keyPressedRight = true;
	}
	
	public void KeyUpRightRotation()
	{
		keyPressedRight = false;
	}
	
	public void KeyDownLeftRotation()
	{
		keyPressedLeft = true;
	}
	
	public void KeyUpLeftRotation()
	{
		keyPressedLeft = false;
	}
	
	public void KeyDownBrake()
	{
		keyPressedBrake = true;
	}
	
	public void KeyUpBrake()
	{
		keyPressedBrake = false;
	}

	/// <summary>
	/// RestartGame calls this by name through Invoke two seconds after a restart. It reactivates
	/// only the current level's end object, at index level number minus one. levelState holds one
	/// value, so at most one of these ifs fires, and a state outside Level1 to Level18 activates
	/// nothing.
	/// </summary>
	public void RestartAfterLevelComplete() {

		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level1) {

			LevelManager.Instance.endPoints [0].SetActive (true);

		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level2) {

			LevelManager.Instance.endPoints [1].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level3) {

			LevelManager.Instance.endPoints [2].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level4) {

			LevelManager.Instance.endPoints [3].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level5) {

			LevelManager.Instance.endPoints [4].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level6) {

			LevelManager.Instance.endPoints [5].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level7) {

			LevelManager.Instance.endPoints [6].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level8) {

			LevelManager.Instance.endPoints [7].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level9) {

			LevelManager.Instance.endPoints [8].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level10) {

			LevelManager.Instance.endPoints [9].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level11) {

			LevelManager.Instance.endPoints [10].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level12) {

			LevelManager.Instance.endPoints [11].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level13) {

			LevelManager.Instance.endPoints [12].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level14) {

			LevelManager.Instance.endPoints [13].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level15) {

			LevelManager.Instance.endPoints [14].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level16) {

			LevelManager.Instance.endPoints [15].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level17) {

			LevelManager.Instance.endPoints [16].SetActive (true);
			
		}
		if (LevelManager.Instance.levelState == LevelManager.LevelState.Level18) {

			LevelManager.Instance.endPoints [17].SetActive (true);
			
		}
		
	}
	
	/// <summary>
	/// Replays the current level. It clears the movement flags and hides the pause, completion and
	/// game-over menus. It then puts the player at that level's start point with a fresh countdown
	/// and has the end object reappear two seconds later.
	/// </summary>
	public void RestartGame() {
		
		GameObject.FindGameObjectWithTag ("streess").GetComponent<tuchsteering>().enabled = true;
		
		// Must come before the Invoke below. Invoke counts scaled time, so at a timeScale of 0 the
		// two-second delay would not advance.
		Time.timeScale = 1;
		
		LevelManager.Instance.FollowEndPoint = false;
		GameMangInstance.keyPressedSpeed = false;
		keyPressedRight = false;
		keyPressedLeft = false;
		
		Debug.Log("Restart");
		
		PauseMenu.SetActive (false);
        LevelCompleteMenu.SetActive(false);
        nextBtnHideInLevelCmplt.SetActive(false);
		
		// The method is named by a string here, so renaming RestartAfterLevelComplete breaks this
		// call without a compile error.
		Invoke ("RestartAfterLevelComplete", 2);
		
		mainState = MainState.PlayingMenu;
		
		LevelManager.Instance.enabled = true;
		PatientPickPoints.Instance.enabled = true;
		
		PlayingModeMenu.SetActive(true);
		
		// mainState was set to PlayingMenu just above, so this block runs on every call.
		if (mainState == MainState.PlayingMenu) {
			
			GameOverMenu.SetActive(false);
			
			// Uses the same index and timer table as GoToNextLevel, but for the current level
			// instead of the next. For example, Level9 gives index 8 and 110 seconds, and Level1
			// gives index 0 and 150 seconds.
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level1) {
				player.transform.position = LevelManager.Instance.startPoints[0].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[0].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 150f;
				LevelManager.Instance.PatientPickPoitns[0].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level2) {
				player.transform.position = LevelManager.Instance.startPoints[1].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[1].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 150f;
				LevelManager.Instance.PatientPickPoitns[1].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level3) {
				player.transform.position = LevelManager.Instance.startPoints[2].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[2].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 150f;
				LevelManager.Instance.PatientPickPoitns[2].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level4) {
				player.transform.position = LevelManager.Instance.startPoints[3].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[3].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 150f;
				LevelManager.Instance.PatientPickPoitns[3].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level5) {
				player.transform.position = LevelManager.Instance.startPoints[4].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[4].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 130f;
				LevelManager.Instance.PatientPickPoitns[4].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level6) {
				player.transform.position = LevelManager.Instance.startPoints[5].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[5].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 130f;
				LevelManager.Instance.PatientPickPoitns[5].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level7) {
				player.transform.position = LevelManager.Instance.startPoints[6].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[6].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 130f;
				LevelManager.Instance.PatientPickPoitns[6].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level8) {
				player.transform.position = LevelManager.Instance.startPoints[7].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[7].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 130f;
				LevelManager.Instance.PatientPickPoitns[7].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level9) {
				player.transform.position = LevelManager.Instance.startPoints[8].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[8].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;
				LevelManager.Instance.PatientPickPoitns[8].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level10) {
				player.transform.position = LevelManager.Instance.startPoints[9].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[9].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;
				LevelManager.Instance.PatientPickPoitns[9].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level11) {
				player.transform.position = LevelManager.Instance.startPoints[10].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[10].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;
				LevelManager.Instance.PatientPickPoitns[10].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level12) {
				player.transform.position = LevelManager.Instance.startPoints[11].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[11].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;
				LevelManager.Instance.PatientPickPoitns[11].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level13) {
				player.transform.position = LevelManager.Instance.startPoints[12].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[12].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;
				LevelManager.Instance.PatientPickPoitns[12].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level14) {
				player.transform.position = LevelManager.Instance.startPoints[13].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[13].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;
				LevelManager.Instance.PatientPickPoitns[13].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level15) {
				player.transform.position = LevelManager.Instance.startPoints[14].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[14].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;
				LevelManager.Instance.PatientPickPoitns[14].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level16) {
				player.transform.position = LevelManager.Instance.startPoints[15].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[15].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 110f;
				LevelManager.Instance.PatientPickPoitns[15].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level17) {
				player.transform.position = LevelManager.Instance.startPoints[16].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[16].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 100f;
				LevelManager.Instance.PatientPickPoitns[16].SetActive (true);
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level18) {
				player.transform.position = LevelManager.Instance.startPoints[17].transform.position;
				player.transform.forward=LevelManager.Instance.startPoints[17].transform.forward;
				
				ScoringScript.ScoringInstance.SecondsRemainig = 100f;
				LevelManager.Instance.PatientPickPoitns[17].SetActive (true);
				
			}
			
		}
		
		// A musicstate of 0 or no saved key means sound on. Only gameAudio[0] is unmuted, which
		// matches what PauseInPlayingMood muted.
		if (PlayerPrefs.GetInt ("musicstate") == 0) {
			
			soundScript.SoundInstance.gameAudio[0].mute = false;
		}
		
	}
	
	/// <summary>
	/// Reloads the SmallTown scene by name. The lines after the load still run on this object.
	/// </summary>
	public void MainMenuFunction() {

        ShowAds.ShowStartApp();

		Application.LoadLevel ("SmallTown");
		LevelCompleteMenu.SetActive (false);
		
		// timeScale persists across scene loads, so it is restored here in case this was called
		// from a paused or frozen screen.
		Time.timeScale = 1;
		mainState = MainState.PlayingMenu;
		
	}
	
	public void QuitYesFunction(){
		
		// Application.Quit has no effect when running in the editor.
		Application.Quit();
	}
	
	public void QuitNoFunction(){
		
		QuitMenu.SetActive (false);
		MainMenu.SetActive (true);
		
		// Resets timeScale as well, although the Escape path to the quit prompt never changes it.
		Time.timeScale = 1;
		
		mainState = MainState.MainMenu;
		
	}
	
	public void LevelMode() {

        levelMenu.SetActive (true);
		MainMenu.SetActive (false);
		
		mainState = MainState.LevelMenu;
		
	}
	
	public void MoreApps(){
		
		// Opens a fixed store page through the platform's URL handler.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=MileVio");

		
	}
	
	public void share(){

        // Passes a title and a fixed store link to the SocialNetworks helper.
        SocialNetworks.ShareURL("Real Ambulance Simulator", "https://play.google.com/store/apps/details?id=com.milevio.real.ambulance.simulator");
		
	}
	
}
