// Stand-in for the Unity engine: only the members the game's scripts call, doing their work outside Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal static List<GameObject> scene = new();

        public static void Destroy(Object obj)
        {
            // Removes at once; Unity delays destruction until the end of the current frame.
            if (obj is GameObject go) scene.Remove(go);
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        public static GameObject Instantiate(GameObject original)
        {
            // Copies only name, position and scale; Unity's Instantiate clones every component and
            // child as well.
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public Transform transform = new();
        internal List<Component> components = new();

        public GameObject(string name) { this.name = name; scene.Add(this); }
        public static GameObject Find(string name) => scene.Find(go => go.name == name);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class Transform { public Vector3 position, localScale = new Vector3(1, 1, 1); }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    /// <summary>
    /// A settable field here, while Unity's Time.deltaTime is read-only and set by the engine each
    /// frame.
    /// </summary>
    public static class Time { public static float deltaTime; }

    public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

    public static class Random
    {
        static System.Random rng = new();
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Resources
    {
        // An asset is a file in Resources beside the build; a missing one gives null.
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav")) ? new AudioClip { name = path } : null;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine($"{gameObject.name} plays {clip.name}");
    }
}
