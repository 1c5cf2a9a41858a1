using UnityEngine;

public class ExitRoadScript : MonoBehaviour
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
    /// Matches the player by the GameObject name "PlayerCar" rather than by tag, so renaming the
    /// car stops the match.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.name == "PlayerCar")
        {
        }
    }

    void OnTriggerExit(Collider col)
    {

        if (col.gameObject.name == "PlayerCar")
        {
        }
    }
}
