using UnityEngine;

public class tumble : MonoBehaviour {
    public float freqZ = 19.37f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Slowed 100 times. The three differing frequencies keep the axes out of phase.
        float time = Time.timeSinceLevelLoad * 0.01f;
        float maxAngle = 360;

        transform.localRotation = Quaternion.Euler(new Vector3(
            maxAngle * Mathf.Sin(23.151f * time),
            maxAngle * Mathf.Cos(17.54f * time),
            maxAngle * Mathf.Sin(freqZ * time)
            ));
	}
}
