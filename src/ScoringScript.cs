using UnityEngine;

/// <summary>
/// The level timer. LevelManager.SetLevel, guiScript.GoToNextLevel and guiScript.RestartGame set
/// SecondsRemainig; while playing it counts down on scaled time, and at 0 the run ends.
/// </summary>
public class ScoringScript : MonoBehaviour
{
    static ScoringScript scoringInstance;
    public static ScoringScript ScoringInstance
    {
        get { return scoringInstance; }
    }

    public float SecondsRemainig;

    void Awake()
    {
        scoringInstance = this;
    }

    // Update is called once per frame
    void Update()
    {
        guiScript gui = guiScript.GameMangInstance;
        if (gui.mainState != guiScript.MainState.PlayingMenu)
        {
            return;
        }

        SecondsRemainig -= Time.deltaTime;
        gui.TimeOverImage.SetActive(false);

        // Time over ends the run as hitting the patient does, and shows the time-over image.
        if (SecondsRemainig <= 0)
        {
            SecondsRemainig = 0;
            GameObject.FindGameObjectWithTag("streess").GetComponent<tuchsteering>().enabled = false;
            gui.GameOverMenu.SetActive(true);
            gui.TimeOverImage.SetActive(true);
            gui.PlayingModeMenu.SetActive(false);
            gui.StayFewSecondsMenu.SetActive(false);
            gui.mainState = guiScript.MainState.GameOverMenu;
            Time.timeScale = 0;
        }
        gui.RemainingTimeText.text = ((int)System.Math.Ceiling(SecondsRemainig)).ToString();
    }
}
