/*
 * Completes a level when an object tagged TurnCollider enters this trigger, but only while
 * LevelManager.FollowEndPoint is true, which PatientPickPoints sets after its wait runs out. It
 * disables steering, shows a Heyzap ad, saves progress, opens the level-complete menu and pauses
 * time.
 */
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour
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
        if (col.gameObject.tag == "TurnCollider" && LevelManager.Instance.FollowEndPoint)
        {
            GameObject.FindGameObjectWithTag("streess").GetComponent<tuchsteering>().enabled = false;
            ShowAds.ShowHeyzapp();
            LevelManager.Instance.OnComplete();
            GameObject.FindWithTag("Player").rigidbody.isKinematic = true;
            guiScript.GameMangInstance.LevelCompleteMenu.SetActive(true);
            guiScript.GameMangInstance.mainState = guiScript.MainState.LevelCompleteMenu;
            // Only on Level18 is nextBtnHideInLevelCmplt activated.
            if (LevelManager.Instance.levelState == LevelManager.LevelState.Level18)
            {
                guiScript.GameMangInstance.nextBtnHideInLevelCmplt.SetActive(true);
            }
            guiScript.GameMangInstance.PlayingModeMenu.SetActive(false);
            // Deactivating every end point stops this trigger from firing a second time.
            for (int i = 0; i < LevelManager.Instance.endPoints.Length; i++)
            {
                LevelManager.Instance.endPoints[i].SetActive(false);
            }


            // A timeScale of 0 freezes time-based movement until some other code sets it back.
            Time.timeScale = 0;
        }

      

    }

}
