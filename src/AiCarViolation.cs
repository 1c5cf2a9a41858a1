using UnityEngine;

public class AiCarViolation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only logs when the Player-tagged object leaves this trigger.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("Car Collision");
        }

    }
}
