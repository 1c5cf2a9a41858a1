/*
 * Ends the game when an object named TurnCollider enters this trigger. It disables steering and
 * the patient pick-up script, shows an interstitial, and clears the brake and turn key flags. The
 * game-over menu then replaces the playing and wait menus, and time is paused.
 */
using UnityEngine;

public class PatienceCollision : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void OnTriggerEnter(Collider col)
    {
        // Matches by name, while the other triggers match the TurnCollider tag.
        if (col.gameObject.name == "TurnCollider")
        {

            GameObject.FindGameObjectWithTag("streess").GetComponent<tuchsteering>().enabled = false;
            InterstitialAdShow.Instance.ShowInterstitial();
            PatientPickPoints.Instance.enabled =false;
            guiScript.GameMangInstance.keyPressedBrake = false;
            guiScript.GameMangInstance.GameOverMenu.SetActive(true);
            guiScript.GameMangInstance.PlayingModeMenu.SetActive(false);
            guiScript.GameMangInstance.keyPressedRight = false;
            guiScript.GameMangInstance.keyPressedLeft = false;
            guiScript.GameMangInstance.StayFewSecondsMenu.SetActive(false);
            
            guiScript.GameMangInstance.mainState = guiScript.MainState.GameOverMenu; 
            Time.timeScale = 0;
            

        }
      
    }
   
}
