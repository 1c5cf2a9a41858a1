using UnityEngine;

public class SwarmCenter : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start () {
        // Random starting heading; speed is in degrees per second.
        transform.Rotate(new Vector3(0, Random.Range(0f, 360f), 0));
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
