/*
 * Holds per-level scene points and state, and handles level selection and unlocking. The highest
 * unlocked level is stored in PlayerPrefs under "unlocklevel", default 1, and Start and OnComplete
 * call CheckLocks to mirror it onto the lock objects in guiScript. SetLevel puts the player at the
 * chosen start point, activates only that level's end point and patient pick-up point, starts
 * play, and sets the timer and levelState. Level numbers are 1-based and the arrays are 0-based,
 * so level n uses index n - 1.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Start sets it to false and PatientPickPoints sets it to true once the patient wait ends;
    /// LevelCompleteScript completes a level only while it is true.
    /// </summary>
    public bool FollowEndPoint;
    static LevelManager instance;
    public static LevelManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        FollowEndPoint = false;

        unlockedLevels = PlayerPrefs.GetInt("unlocklevel", 1);
        CheckLocks();
    }

    public enum LevelState
    {
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        Level10,
        Level11,
        Level12,
        Level13,
        Level14,
        Level15,
        Level16,
        Level17,
        Level18,
    };



    /// <summary>
    /// SetLevel writes it from num, and LevelCompleteScript checks it for Level18.
    /// </summary>
    public LevelState levelState;



    public int num;
    GameObject player;
    public int currLevel;
    public GameObject[] startPoints;
    public GameObject[] PatientPickPoitns;
    public GameObject[] endPoints;
    public int unlockedLevels = 1;
    // Update is called once per frame
    void Update()
    {

    }

    public void OnComplete()
    {
        // Progress is saved only when the finished level is at or above the stored value: with
        // unlocklevel 3, finishing level 3 stores 4, while finishing level 2 changes nothing.
        if (currLevel >= PlayerPrefs.GetInt("unlocklevel",1))
        {
            PlayerPrefs.SetInt("unlocklevel", Instance.currLevel + 1);
        }
        CheckLocks();

    }

    public void CheckLocks()
    {
        unlockedLevels = PlayerPrefs.GetInt("unlocklevel",1);
        // With the default value of 1 every lock object stays active; with 3, locks 0 and 1 are
        // hidden and the rest stay active.
        for (int i = 0; i < guiScript.GameMangInstance.LevelLocked.Length; ++i)
        {
            if (i < unlockedLevels - 1)
            {
                guiScript.GameMangInstance.LevelLocked[i].SetActive(false);
            }
            else
            {
                guiScript.GameMangInstance.LevelLocked[i].SetActive(true);
            }
        }
    }
    public void SetLevel(int num)
    {

        currLevel = num;
        // Level 1 uses startPoints[0]; a num below 1 or above the array length throws.
        player.transform.position = startPoints[currLevel - 1].transform.position;
        player.transform.forward = startPoints[currLevel - 1].transform.forward;

        // Only the end point at currLevel - 1 stays active; a num past the array's length
        // deactivates them all.
        for (int i = 0; i < endPoints.Length; i++)
        {
            if (i == currLevel - 1)
            {
                endPoints[i].SetActive(true);
            }
            else
            {
                endPoints[i].SetActive(false);
            }
        }

        for (int i = 0; i < PatientPickPoitns.Length; i++)
        {
            if (i == currLevel - 1)
            {
                PatientPickPoitns[i].SetActive(true);
            }
            else
            {
                PatientPickPoitns[i].SetActive(false);
            }
        }
        guiScript.GameMangInstance.StartGame();
        // GameObject.Find returns only active objects, so the AiAmbulance must still be active
        // when SetLevel runs.
        GameObject.Find("AiAmbulance").SetActive(false);
        guiScript.GameMangInstance.mainState = guiScript.MainState.PlayingMenu;

        // Timer: 150 seconds for levels 1 to 4, 130 for 5 to 8, 110 for 9 to 16 and 100 for 17 and
        // 18; any other num leaves SecondsRemainig and levelState unchanged.
        if (num == 1)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 150;
            levelState = LevelState.Level1;
        }
        else if (num == 2)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 150;
            levelState = LevelState.Level2;
        }
        else if (num == 3)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 150;
            levelState = LevelState.Level3;
        }
        else if (num == 4)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 150;

            levelState = LevelState.Level4;
        }
        else if (num == 5)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 130;

            levelState = LevelState.Level5;
        }
        else if (num == 6)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 130;

            levelState = LevelState.Level6;
        }
        else if (num == 7)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 130;

            levelState = LevelState.Level7;
        }
        else if (num == 8)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 130;

            levelState = LevelState.Level8;
        }
        else if (num == 9)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 110;

            levelState = LevelState.Level9;
        }
        else if (num == 10)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 110;

            levelState = LevelState.Level10;
        }
        else if (num == 11)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 110;

            levelState = LevelState.Level11;
        }
        else if (num == 12)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 110;

            levelState = LevelState.Level12;
        }
        else if (num == 13)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 110;

            levelState = LevelState.Level13;
        }
        else if (num == 14)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 110;

            levelState = LevelState.Level14;
        }
        else if (num == 15)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 110;

            levelState = LevelState.Level15;
        }
        else if (num == 16)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 110;

            levelState = LevelState.Level16;
        }
        else if (num == 17)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 100;

            levelState = LevelState.Level17;
        }
        else if (num == 18)
        {
            ScoringScript.ScoringInstance.SecondsRemainig = 100;

            levelState = LevelState.Level18;
        }
    }
}
