/*
 * Builds one level in code, handing the camera script the projector camera, maze material, two
 * linear curves, progress bar and input listener, then drives it as the engine would: Start once
 * in the constructor, then Update on each Frame after the clock, eye position and player velocity
 * are set. The top-level loop runs twelve quarter-second frames, moving the eye 0.5 in each of the
 * first four (ending at z 2) and then standing still, prints what the scripts changed, and finally
 * sends the goal a trigger with the player's controller.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

Maze maze = new Maze();
for (int frame = 0; frame < 12; frame++) {
    maze.Frame(0.25f, frame < 4 ? 0.5f : 0);
    MonoBehaviour.print($"time {Time.timeSinceLevelLoad} noise {maze.material.values["noiseAmplitude"]} bar {maze.bar.localScale.x} input {maze.listener.enabled} projector {maze.projectorCamera.transform.position.z}");
}
maze.goal.SendMessage("OnTriggerEnter", maze.controller);

// One level as the editor builds it; the engine's part: Start once, then Update each frame.
public class Maze {
    public Material material = new Material(), screenMaterial = new Material();
    public Camera projectorCamera;
    public CharacterController controller;
    public FirstPersonController listener;
    public Transform bar;
    public GameObject goal = new GameObject(), walls = new GameObject(), cube = new GameObject();
    GameObject eye = new GameObject();
    GameObject[] objects;

    public Maze() {
        // The clock is a shared static, so each new maze restarts it at zero and scripts measure
        // time from when this maze was built.
        Time.timeSinceLevelLoad = 0;
        GameObject player = new GameObject(), screen = new GameObject();
        controller = player.AddComponent<CharacterController>();
        listener = player.AddComponent<FirstPersonController>();
        eye.transform.parent = player.transform;
        eye.AddComponent<Camera>();
        eye.AddComponent<AudioSource>();
        adjustCamera adjust = eye.AddComponent<adjustCamera>();
        adjust.projCam = projectorCamera = new GameObject().AddComponent<Camera>();
        adjust.projectMaterial = material;
        adjust.mazeTextures = new[] { new Texture(), new Texture() };
        adjust.noisePerDistance = AnimationCurve.Linear(0, 0, 10, 1);
        adjust.snapshotPercentToNoise = AnimationCurve.Linear(0, 1, 1, 0);
        adjust.snapshotPercentTransform = bar = new GameObject().transform;
        adjust.inputListener = listener;
        goal.AddComponent<Goal>();
        walls.AddComponent<SetMaterial>().mat = material;
        MeshRenderer wall = new GameObject().AddComponent<MeshRenderer>(), innerWall = new GameObject().AddComponent<MeshRenderer>();
        wall.transform.parent = walls.transform;
        innerWall.transform.parent = wall.transform;
        cube.AddComponent<tumble>();
        screen.AddComponent<AlwaysNoiseManager>().projectMaterial = screenMaterial;
        // Only these six objects get Start and Update, in this order; the projector camera, bar
        // and wall renderers receive no messages.
        objects = new[] { player, eye, goal, walls, cube, screen };
        // Sent last, so every field wired above is already assigned when any Start reads it.
        Send("Start");
    }

    public void Frame(float seconds, float distance) {
        Time.timeSinceLevelLoad += seconds;
        eye.transform.position.z += distance;
        // Velocity is the step over the frame's length, e.g. 0.5 in 0.25 s gives 2 along z.
        controller.velocity = new Vector3(0, 0, distance / seconds);
        Send("Update");
    }

    void Send(string message) {
        foreach (GameObject gameObject in objects) {
            gameObject.SendMessage(message);
        }
    }
}
