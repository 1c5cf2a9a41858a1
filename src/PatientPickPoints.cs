/*
 * Counts down a three-second wait while an object tagged TurnCollider stays in this trigger,
 * showing the seconds left, and leaving the trigger resets it. When the wait reaches zero, every
 * patient pick-up point is hidden and LevelManager.FollowEndPoint is set, so the level can be
 * finished at the end point.
 */
using UnityEngine;

public class PatientPickPoints : MonoBehaviour {

    static PatientPickPoints instance;
    public static PatientPickPoints Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
        stayWithPatient = 3f;
	}
	
	// Update is called once per frame
	void Update () {
        
	}
    public float stayWithPatient;

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "TurnCollider")
        {
            stayWithPatient -= Time.deltaTime;
            guiScript.GameMangInstance.StayFewSecondsMenu.SetActive(true);
            // F0 rounds, so 2.4 shows "2" and 2.6 shows "3".
            guiScript.GameMangInstance.StayFewSecondsTxt.text = stayWithPatient.ToString("F0");           

            // Under one second the count is replaced by "Go To Hospital" for the rest of the wait.
            if (stayWithPatient <= 1)
            {
                guiScript.GameMangInstance.StayFewSecondsTxt.text = "Go To Hospital";
            }

            if (stayWithPatient <= 0)
            {
                
                guiScript.GameMangInstance.StayFewSecondsMenu.SetActive(false);
                // Reset so that the next pick-up starts again from three seconds.
                stayWithPatient = 3f;
                LevelManager.Instance.FollowEndPoint = true;
                for (int i = 0; i < LevelManager.Instance.PatientPickPoitns.Length; i++)
                {
                    LevelManager.Instance.PatientPickPoitns[i].SetActive(false);
                }
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "TurnCollider")
        {
            stayWithPatient = 3f;
            guiScript.GameMangInstance.StayFewSecondsMenu.SetActive(false);
        }
    }
}
