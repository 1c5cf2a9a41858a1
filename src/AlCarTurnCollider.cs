/*
 * Steers the parent's AICarMovement while this trigger overlaps an object tagged TurnCollider,
 * setting turnRight to -1 when right is set and to 1 otherwise, and back to 0 on exit.
 */
using UnityEngine;

public class AlCarTurnCollider : MonoBehaviour
{
    public AICarMovement parentAI;
    public bool right;
    // Use this for initialization
    void Start()
    {
        if (parentAI == null)
        {
            parentAI = transform.parent.GetComponent<AICarMovement>();

        }
    }


    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "TurnCollider")
        {
            // Only a zero value is overwritten, so a turn that is already set stays until an exit
            // resets it.
            if (parentAI.turnRight == 0)
            {
                if (right)
                {
                    parentAI.turnRight = -1;

                }
                else
                {
                    parentAI.turnRight = 1;
                }
            }
        }
    }

    void OnTriggerExit(Collider col)
    {

        if (col.gameObject.tag == "TurnCollider")
        {
            parentAI.turnRight = 0;
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
}
