/*
 * Checks the level through Maze frames: when standing still moves the projector, how noise, input
 * and the bar follow, which matrices reach the two materials, the order in which goals load
 * scenes, and the wall materials and cube rotation. xUnit builds a new class instance for each
 * test, so every test starts with a fresh maze and a clock at zero.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MazeTests {
    Maze maze = new Maze();

    [Fact]
    public void StandingStillForHalfThePeriodTakesASnapshot() {
        // The eye moves to z 1; after one still quarter second the projector has not moved, after
        // two it sits at the eye's z, then noise is 0.25 with input off, and one frame later the
        // bar is full and input is back.
        maze.Frame(0.25f, 1);
        maze.Frame(0.25f, 0);
        Assert.Equal(0, maze.projectorCamera.transform.position.z);
        Assert.Equal(1f, maze.material.values["noiseAmplitude"]);
        Assert.True(maze.listener.enabled);
        maze.Frame(0.25f, 0);
        Assert.Equal(1, maze.projectorCamera.transform.position.z);
        maze.Frame(0.25f, 0);
        Assert.Equal(0.25f, maze.material.values["noiseAmplitude"]);
        Assert.False(maze.listener.enabled);
        maze.Frame(0.25f, 0);
        Assert.Equal(1, maze.bar.localScale.x);
        Assert.True(maze.listener.enabled);
    }

    [Fact]
    public void StepNearTheLastSnapshotTakesNoNewOne() {
        // The snapshot lands at z 1 during the half-second pause; the eye then steps to z 2, and a
        // full still second afterwards still leaves the projector at 1 and the bar empty.
        maze.Frame(0.25f, 1);
        maze.Frame(0.5f, 0);
        maze.Frame(0.25f, 1);
        maze.Frame(1, 0);
        Assert.Equal(1, maze.projectorCamera.transform.position.z);
        Assert.Equal(0, maze.bar.localScale.x);
    }

    [Fact]
    public void ShaderGetsTheProjectorsMatrixAndTheScreenAZeroOne() {
        System.Numerics.Matrix4x4 projection = System.Numerics.Matrix4x4.CreateScale(2), view = System.Numerics.Matrix4x4.CreateTranslation(1, 2, 3);
        maze.projectorCamera.projectionMatrix.values = projection;
        maze.projectorCamera.worldToCameraMatrix.values = view;
        maze.Frame(0.25f, 0);
        Assert.Equal(new Matrix4x4(projection * view), maze.material.values["_camera_to_camera"]);
        Assert.Equal(Matrix4x4.zero, maze.screenMaterial.values["_camera_to_camera"]);
    }

    [Fact]
    public void GoalsLoadTheFourLevelsInTurn() {
        foreach (int level in new[] { 1, 2, 3, 0 }) {
            new Maze().goal.SendMessage("OnTriggerEnter", maze.controller);
            Assert.Equal(level, SceneManager.loadedScene);
        }
    }

    [Fact]
    public void WallsTakeTheMazeMaterialAndTheCubeTumbles() {
        MeshRenderer[] walls = maze.walls.GetComponentsInChildren<MeshRenderer>();
        Assert.Equal(2, walls.Length);
        Assert.All(walls, wall => Assert.Same(maze.material, wall.material));
        maze.Frame(100, 0);
        Assert.Equal(new Vector3(360 * MathF.Sin(23.151f), 360 * MathF.Cos(17.54f), 360 * MathF.Sin(19.37f)), maze.cube.transform.localRotation.eulerAngles);
    }
}
