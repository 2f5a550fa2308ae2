// A stand-in for the Unity engine, not the engine: no rendering, no physics, no editor, no scenes.
// It holds only what the game's scripts call, and a small frame loop (PlayerLoop) that does the
// engine's part of a frame: Start, Update and the waiting coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }
    }

    public static class Mathf
    {
        // t is clamped to [0, 1], as in the engine.
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0.0f, 1.0f);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1.0f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Material
    {
        public Color color;
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    // No parenting: local and world angles are the same.
    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 localEulerAngles
        {
            get => eulerAngles;
            set => eulerAngles = value;
        }

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
        }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        // max is excluded.
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static double time;
    }

    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        Space
    }

    public static class Input
    {
        internal static KeyCode[] keys_down = new KeyCode[0];

        // True only in the frame in which the key went down.
        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(keys_down, key) >= 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    public class MonoBehaviour
    {
        private readonly List<KeyValuePair<IEnumerator, double>> _waiting = new List<KeyValuePair<IEnumerator, double>>();

        // Runs the coroutine at once up to its first yield; a yielded WaitForSeconds resumes it
        // once that much game time has passed.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                _waiting.Add(new KeyValuePair<IEnumerator, double>(routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
            }
        }

        internal void resume_coroutines()
        {
            foreach (KeyValuePair<IEnumerator, double> _w in _waiting.ToArray())
            {
                if (Time.time >= _w.Value)
                {
                    _waiting.Remove(_w);
                    StartCoroutine(_w.Key);
                }
            }
        }

        // The engine calls Start and Update by name, whether public or private.
        internal void call(string name)
        {
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    // The engine's part of a frame: Start once on every behaviour before any Update, then each
    // frame Update on every behaviour and the waiting coroutines resumed.
    public class PlayerLoop
    {
        private readonly MonoBehaviour[] _behaviours;
        private bool _started;

        public PlayerLoop(params MonoBehaviour[] behaviours)
        {
            _behaviours = behaviours;
        }

        public void Frame(float delta_time, params KeyCode[] keys_down)
        {
            Time.deltaTime = delta_time;
            Time.time += delta_time;
            Input.keys_down = keys_down;
            if (_started == false)
            {
                _started = true;
                foreach (MonoBehaviour _b in _behaviours)
                {
                    _b.call("Start");
                }
            }
            foreach (MonoBehaviour _b in _behaviours)
            {
                _b.call("Update");
            }
            foreach (MonoBehaviour _b in _behaviours)
            {
                _b.resume_coroutines();
            }
        }
    }
}
