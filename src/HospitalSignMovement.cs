using UnityEngine;

public class HospitalSignMovement : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Turns 10 degrees every frame without Time.deltaTime, so the speed follows frame rate and
        // the sign keeps turning when timeScale is 0.
        transform.Rotate(Vector3.up * 10);
    }
}
