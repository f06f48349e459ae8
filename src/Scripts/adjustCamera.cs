/*
 * Each frame, builds the projector camera's world-to-clip matrix and passes it to a shared
 * material, along with the time and a noise amplitude. It also tracks whether the player has moved
 * and how long they have stood still. After the player moves and then holds still long enough,
 * Snapshot moves the projector camera to the player's pose and switches to the next maze texture.
 * The same stillness fraction drives the audio volume, whether input is enabled, and the x scale
 * of a progress bar.
 */
using UnityEngine;

public class adjustCamera : MonoBehaviour {
    public Camera projCam;
    public Camera snapshotCam;
    private Camera playerCam;
    private RenderTexture[] renderTextures = new RenderTexture[2];
    public Material projectMaterial;
    public Texture[] mazeTextures;
    private int currentTextureIndex = -1;
    private int currentInputTexture;
    
    public float requiredStandStillPeriod = 1;

    public float minDistanceForSnapshot = 2;
    private float lastSnapshotTime;
    private Vector3 lastSnapshotPos;
    private float lastMovementTime;

    private bool hasMovedSinceSnapshot = false;

    public AnimationCurve noisePerDistance;


    public Transform snapshotPercentTransform;

    public UnityStandardAssets.Characters.FirstPerson.FirstPersonController inputListener;

    public AnimationCurve snapshotPercentToNoise;

    private float time() {
        return Time.timeSinceLevelLoad;
    }

    void Start () {
        playerCam = GetComponent<Camera>();
        for (int i = 0; i < renderTextures.Length; i++) {
            renderTextures[i] = new RenderTexture(Screen.width, Screen.height, 24);
        }
        projectMaterial.SetFloat("snapshotHalflife", 2);
        lastSnapshotTime = time();
        lastMovementTime = time();
        //this->-1 for first index->0 
        currentTextureIndex = -1;
        // Set far away so that, until the first snapshot, the distance-based noise is read from
        // far along its curve.
        lastSnapshotPos = new Vector3(0, 100000, 0);
    }

    void Snapshot() {

        projCam.transform.position = transform.position;
        projCam.transform.rotation = transform.rotation;

        // Wraps through the textures in order; mazeTextures must not be empty, or the modulo
        // divides by zero.
        currentTextureIndex = (currentTextureIndex + 1) % mazeTextures.Length;
        projectMaterial.SetTexture("_MainTex", mazeTextures[currentTextureIndex]);

        currentInputTexture = (currentInputTexture + 1) % renderTextures.Length;

        lastSnapshotTime = time();
        projectMaterial.SetFloat("snapshotTime", lastSnapshotTime);
        lastSnapshotPos = transform.position;
        hasMovedSinceSnapshot = false;
    }


    // Update is called once per frame
    void Update()
    {

        Matrix4x4 cameraToCamera = Matrix4x4.identity; ;
        // Projection times view maps world points into the projector's clip space, so the shader
        // can project the snapshot texture onto the scene.
        cameraToCamera = cameraToCamera * projCam.projectionMatrix;
        cameraToCamera = cameraToCamera * projCam.worldToCameraMatrix;

        projectMaterial.SetMatrix("_camera_to_camera", cameraToCamera);

        projectMaterial.SetFloat("time", Time.timeSinceLevelLoad);

        float timeProportion = 0;

        //first testing in movement, then in stillness.
        if (hasMovedSinceSnapshot && Vector3.Distance(lastSnapshotPos, transform.position) < minDistanceForSnapshot) {
            // This is just keep the player from going back and forth very quickly to get new snapshots
            timeProportion = 0;
            // Staying within minDistanceForSnapshot keeps resetting the stillness timer, so no new
            // snapshot can build up there.
            lastMovementTime = time();
        } else if (transform.parent.GetComponent<CharacterController>().velocity.magnitude > 0.1) {
            lastMovementTime = time();
            hasMovedSinceSnapshot = true;
        } else {
            // For example, with a one-second period and half a second of standing still, this
            // gives 0.5, which triggers a snapshot below.
            timeProportion = (time() - lastMovementTime) / requiredStandStillPeriod;
            timeProportion = Mathf.Clamp01(timeProportion);
        }
        


        float noiseAmplitude = noisePerDistance.Evaluate(Vector3.Distance(lastSnapshotPos, transform.position));
        noiseAmplitude = Mathf.Max(noiseAmplitude, snapshotPercentToNoise.Evaluate(timeProportion));
        noiseAmplitude = Mathf.Clamp01(noiseAmplitude);
        projectMaterial.SetFloat("noiseAmplitude", noiseAmplitude);

        // Snapshot clears hasMovedSinceSnapshot, so it fires only once until the player moves
        // again.
        if (hasMovedSinceSnapshot && timeProportion >= 0.5) {
            Snapshot();
        }

        // Taking the minimum with time() ramps the volume up from zero during the first second
        // after load; otherwise the volume never drops below 0.2.
        GetComponent<AudioSource>().volume = Mathf.Min(time(),Mathf.Max(0.2f,noiseAmplitude));

        // Input is disabled while the fraction is above 0.4 and up to 0.99, so the player stays
        // put through the snapshot moment.
        inputListener.enabled = (timeProportion <= 0.4) || (timeProportion > 0.99);

        Vector3 modifiedScale = snapshotPercentTransform.localScale;
        modifiedScale.x = timeProportion;
        snapshotPercentTransform.localScale = modifiedScale;
    }
}
