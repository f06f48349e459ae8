// Stand-in for Unity and its first-person controller: the members the scripts call, no renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Component {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class GameObject {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public GameObject() {
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T[] GetComponentsInChildren<T>() {
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SendMessage(string methodName, object value = null) {
            foreach (Component component in components) {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : new[] { value });
            }
        }
    }

    public class Transform : Component {
        /// <summary>
        /// These are fields here, so position.z can be changed in place and a child does not move
        /// with its parent; in Unity position is a world-space property and localScale starts at
        /// one, not zero.
        /// </summary>
        public Vector3 position, localScale;
        public Quaternion rotation, localRotation;
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; set { field = value; value.children.Add(this); } }
    }

    public class MonoBehaviour : Component {
        public bool enabled = true;
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Camera : Component {
        /// <summary>
        /// Stored values that stay zero until set, whereas Unity computes them from the camera.
        /// </summary>
        public Matrix4x4 projectionMatrix, worldToCameraMatrix;
    }

    public class AudioSource : Component {
        public float volume;
    }

    public class Collider : Component { }

    public class CharacterController : Collider {
        public Vector3 velocity;
    }

    public class MeshRenderer : Component {
        public Material material;
    }

    public class Texture { }

    public class RenderTexture : Texture {
        public RenderTexture(int width, int height, int depth) { }
    }

    public class Material {
        public Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetMatrix(string name, Matrix4x4 value) => values[name] = value;
        public void SetTexture(string name, Texture value) => values[name] = value;
    }

    public struct Vector3(float x, float y, float z) {
        public float x = x, y = y, z = z;
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).magnitude;
    }

    public struct Quaternion {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Matrix4x4(System.Numerics.Matrix4x4 values) {
        public System.Numerics.Matrix4x4 values = values;
        public static Matrix4x4 zero => new Matrix4x4();
        public static Matrix4x4 identity => new Matrix4x4(System.Numerics.Matrix4x4.Identity);
        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4(a.values * b.values);
    }

    public static class Mathf {
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    public static class Time {
        /// <summary>
        /// Writable and advanced only by callers, whereas Unity's is read-only and advanced by the
        /// engine.
        /// </summary>
        public static float timeSinceLevelLoad;
    }

    public static class Screen {
        public static int width, height;
    }

    public class AnimationCurve(float timeStart, float valueStart, float timeEnd, float valueEnd) {
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(timeStart, valueStart, timeEnd, valueEnd);
        public float Evaluate(float time) => valueStart + (valueEnd - valueStart) * Mathf.Clamp01((time - timeStart) / (timeEnd - timeStart));
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static int loadedScene;
        /// <summary>
        /// Takes effect at once here, whereas Unity finishes loading on a later frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) {
            loadedScene = sceneBuildIndex;
            Time.timeSinceLevelLoad = 0;
        }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson {
    public class FirstPersonController : UnityEngine.MonoBehaviour { }
}
