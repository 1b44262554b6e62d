// Stand-in for the Unity engine's player loop: what the host (example/) calls to load scenes, feed
// input and run frames. It runs the scripts' messages; it does no physics and no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        /// <summary>The live objects of the loaded scene, and the kept ones.</summary>
        public static List<GameObject> objects = new List<GameObject>();
        /// <summary>The scenes by build index: a name and what builds its objects.</summary>
        public static List<(string name, Action build)> Scenes = new List<(string, Action)>();
        /// <summary>Tells the host of scene loads, opened URLs and Quit.</summary>
        public static Action<string> Report = text => { };
        public static bool quit;
        /// <summary>The frame's input: a tap in GUI pixels from the top left, the touches, a held key.</summary>
        public static Vector2? tap;
        public static Touch[] touches = new Touch[0];
        public static string key;
        public static float vertical;
        internal static int? next;
        internal static bool building;
        static List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>Forgets every object, the time, the input and the settings, as a new start does.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            next = null;
            quit = false;
            tap = null;
            key = null;
            vertical = 0;
            Time.timeScale = 1;
            Time.time = 0;
            PlayerPrefs.keys = null;
            AudioListener.volume = 1;
            QualitySettings.currentLevel = default;
            GUI.drawn.Clear();
        }

        public static void Load(int index) => Load(index + " " + Scenes[index].name, Scenes[index].build);

        /// <summary>Removes all but the kept objects, builds the scene and awakes its objects.</summary>
        public static void Load(string name, Action build)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.transform.parent && !g.kept)
                    Remove(g);
            building = true;
            build();
            building = false;
            Wake(objects.ToArray());
            Report("scene " + name);
        }

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static GameObject Prefab(GameObject g)
        {
            foreach (GameObject o in Tree(g))
                objects.Remove(o);
            return g;
        }

        /// <summary>One frame: Start, Update, FixedUpdate, coroutines, OnGUI, then a requested load.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Component[] live = objects.SelectMany(g => g.components).ToArray();
            foreach (Component c in live.Where(c => !c.started))
            {
                c.started = true;
                Call(c, "Start");
            }
            foreach (Component c in live)
                Call(c, "Update");
            foreach (Component c in live)
                Call(c, "FixedUpdate");
            foreach (var r in routines.ToArray())
                if (r.owner.destroyed || Time.time >= r.until)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            GUI.drawn.Clear();
            foreach (Component c in live)
            {
                GUI.matrix = Matrix4x4.identity;
                Call(c, "OnGUI");
            }
            tap = null;
            touches = new Touch[0];
            key = null;
            if (next is int index)
            {
                next = null;
                Load(index);
            }
        }

        /// <summary>The object named other entered the trigger of target.</summary>
        public static void Trigger(GameObject target, Collider other)
        {
            foreach (Component c in target.components.ToArray())
                c.GetType().GetMethod("OnTriggerEnter", new[] { typeof(Collider) })?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, new object[] { other }, null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.destroyed && routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        /// <summary>Awake, then UnityScript's Main, on each component not yet awoken.</summary>
        internal static void Wake(IEnumerable<GameObject> gameObjects)
        {
            foreach (Component c in gameObjects.SelectMany(g => g.components).Where(c => !c.awoken).ToArray())
            {
                c.awoken = true;
                Call(c, "Awake");
                Call(c, "Main");
            }
        }

        internal static void Remove(GameObject g)
        {
            g.transform.parent = null;
            foreach (GameObject o in Tree(g))
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject g) =>
            g.transform.children.SelectMany(t => Tree(t.gameObject)).Prepend(g).ToArray();

        static void Call(Component c, string message)
        {
            if (!c.destroyed)
                c.GetType().GetMethod(message, Type.EmptyTypes)?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>The fields of a component's own type and its bases below Component.</summary>
        internal static IEnumerable<FieldInfo> Fields(Type type, BindingFlags access)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(access | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    yield return field;
        }
    }
}
