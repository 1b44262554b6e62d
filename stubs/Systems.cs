// Stand-in for the Unity engine's application, settings, input, time, sound and physics parts
// (UnityEngine 4.x): only the members that the game's scripts call. The host sets what physics
// would (wheel rpm, ground hits) and reads what the scripts apply (torque, steering, forces).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.next = index;

        public static void OpenURL(string url) => Engine.Report("url " + url);

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Report("quit");
        }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, a "key value" line each.</summary>
    public static class PlayerPrefs
    {
        const string Saved = "PlayerPrefs.txt";
        internal static Dictionary<string, int> keys;

        static Dictionary<string, int> Keys => keys ??= File.Exists(Saved)
            ? File.ReadAllLines(Saved).Select(line => line.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Keys.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Keys[key] = value;
            File.WriteAllLines(Saved, Keys.Select(p => p.Key + " " + p.Value));
        }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        /// <summary>In pixels from the bottom left.</summary>
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches => Engine.touches;

        public static float GetAxis(string axisName) => axisName == "Vertical" ? Engine.vertical : 0;

        public static bool GetKey(string name) => Engine.key == name;
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        /// <summary>In scaled time.</summary>
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
    }

    public class Light : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        /// <summary>The sum of the forces applied at each position.</summary>
        public Dictionary<Vector3, Vector3> forces;

        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            forces ??= new Dictionary<Vector3, Vector3>();
            forces[position] = forces.GetValueOrDefault(position) + force;
        }
    }

    public class Collider : Component
    {
    }

    public struct WheelHit
    {
        public Vector3 point;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, steerAngle, rpm, radius = 0.5f, suspensionDistance = 0.3f;
        /// <summary>Where the wheel touches the ground; none while airborne.</summary>
        public WheelHit? ground;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = ground ?? default;
            return ground.HasValue;
        }
    }
}
