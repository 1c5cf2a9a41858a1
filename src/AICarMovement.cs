/*
 * Moves the object forward every frame and yaws it by turnRight times AiCarRotationSpeed times
 * speedAiCar, so the turn rate grows with speed and a turnRight of 0 drives straight.
 */
using UnityEngine;

public class AICarMovement : MonoBehaviour
{
    public int AiCarRotationSpeed;
    public int speedAiCar;
    public int turnRight;
    static AICarMovement aiInstance;
    public static AICarMovement AiInstance
    {
        get { return aiInstance; }
    }
    void Awake()
    {

        aiInstance = this;

    }


    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * speedAiCar * Time.deltaTime);
        transform.localEulerAngles += new Vector3(0, turnRight * AiCarRotationSpeed * speedAiCar * Time.deltaTime, 0);
    }


}
