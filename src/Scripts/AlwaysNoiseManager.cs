using UnityEngine;

public class AlwaysNoiseManager : MonoBehaviour {
    public Material projectMaterial;
    // Use this for initialization
    void Start() {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        // A zero matrix is sent every frame in place of a projector camera transform.
        Matrix4x4 cameraToCamera = Matrix4x4.zero;
        projectMaterial.SetMatrix("_camera_to_camera", cameraToCamera);

        projectMaterial.SetFloat("time", Time.timeSinceLevelLoad);
    }
}
