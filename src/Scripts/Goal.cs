using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour {
    static int currentScene;
    // Use this for initialization
    void Start() {
	
    }
	
    // Update is called once per frame
	void Update () {
	}
    void OnTriggerEnter (Collider c) {
        // Static, so the count survives scene loads; it cycles build indices 0 to 3, with 3
        // wrapping to 0.
        currentScene = (currentScene + 1) % 4;
        print("changing level to: " + currentScene);
        SceneManager.LoadScene(currentScene);
    }

}
