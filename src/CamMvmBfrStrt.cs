using UnityEngine;

public class CamMvmBfrStrt : MonoBehaviour
{
    public int CamRotationSpeed;
    public int SpeedOfCam;
    public int turnRight;


    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        // Same motion as AICarMovement: yaw per second is turnRight times CamRotationSpeed times
        // SpeedOfCam.
        transform.Translate(Vector3.forward * SpeedOfCam * Time.deltaTime);
        transform.localEulerAngles += new Vector3(0, turnRight * CamRotationSpeed * SpeedOfCam * Time.deltaTime, 0);
    }


}
