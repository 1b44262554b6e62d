// Stand-in for the Unity engine's objects and components (UnityEngine 4.x): only the members that
// the game's scripts and the example host call. Objects live in Engine.objects, the loaded scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>False when null or destroyed.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Only a GameObject is removed, and it is removed at once. Unity also destroys components,
        /// and does so at the end of the frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
                Engine.Remove(g);
        }

        /// <summary>
        /// Accepts only a component: a GameObject fails the cast, whereas Unity accepts either.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((Component)o).gameObject.kept = true;

        /// <summary>
        /// Copies the original's object with its children and components, pointing references inside
        /// the copy at the copy. The copy joins the scene, named NAME(Clone), and is awoken.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Copies every instance field, private ones included, whereas Unity copies only
            // serialized fields.
            foreach (var pair in copies)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (FieldInfo field in Engine.Fields(from.GetType(), BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        object value = field.GetValue(from);
                        if (value is Object o && copies.TryGetValue(o, out Object inCopy))
                            value = inCopy;
                        field.SetValue(pair.Value, value);
                    }
            Engine.Wake(copies.Values.OfType<GameObject>());
            return copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
                copies[component] = copy.Add((Component)Activator.CreateInstance(component.GetType()));
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform, copies);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>Joins the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GUITexture guiTexture => GetComponent<GUITexture>();

        /// <summary>
        /// Public GUIStyle fields left empty get a style named after the field. Outside a scene's
        /// building, the component is awoken at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = Add(new T());
            foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
                field.SetValue(component, field.GetValue(component) ?? new GUIStyle { name = field.Name });
            if (!Engine.building)
                Engine.Wake(new[] { this });
            return component;
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Matches the exact name only, whereas Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag);

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();

        public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now, and on in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Ignores the parents' localScale, which Unity's world position includes.
            get => parent ? parent.position + parent.rotation * localPosition : localPosition;
            set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
        }

        public Vector3 up => rotation * Vector3.up;

        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
    }
}
