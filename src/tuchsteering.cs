using UnityEngine;

/// <summary>
/// The touch driving code. While enabled, each Update moves the Player-tagged car from guiScript's
/// button flags, the way AICarMovement moves an AI car, and shows the speed in speedText.
/// </summary>
public class tuchsteering : MonoBehaviour
{
    public int maxSpeed;
    public int reverseSpeed;
    public int acceleration;
    public int brakeForce;
    public int CarRotationSpeed;

    float speed;
    GameObject player;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        guiScript gui = guiScript.GameMangInstance;
        float step = acceleration * Time.deltaTime;

        // Accelerate and reverse push the speed toward their limits. With neither held the car
        // rolls to a stop, and the brake stops it faster.
        if (gui.keyPressedSpeed)
        {
            speed = System.Math.Min(speed + step, maxSpeed);
        }
        else if (gui.keyPressedReverse)
        {
            speed = System.Math.Max(speed - step, -reverseSpeed);
        }
        else
        {
            speed = TowardZero(speed, step);
        }
        if (gui.keyPressedBrake)
        {
            speed = TowardZero(speed, brakeForce * Time.deltaTime);
        }

        // As for the AI cars, the turn rate grows with speed. Right turns clockwise seen from above.
        int turn = (gui.keyPressedRight ? 1 : 0) - (gui.keyPressedLeft ? 1 : 0);
        player.transform.Translate(Vector3.forward * speed * Time.deltaTime);
        player.transform.localEulerAngles += new Vector3(0, turn * CarRotationSpeed * speed * Time.deltaTime, 0);
        gui.speedText.text = ((int)System.Math.Abs(speed)).ToString();
    }

    static float TowardZero(float value, float step)
    {
        return value > 0 ? System.Math.Max(value - step, 0) : System.Math.Min(value + step, 0);
    }
}
