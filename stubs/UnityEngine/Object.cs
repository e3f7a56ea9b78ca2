// A stand-in for the Unity engine: objects, components and the scene they live in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static GameObject Instantiate(GameObject original) => Copy(original, null);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0) => Engine.destroyAt.Add((obj, Time.time + t));

        // Copies an object with its components and children; the copy is never a prefab.
        static GameObject Copy(GameObject original, Transform parent)
        {
            // Unlike Unity, the copy keeps the original name without a "(Clone)" suffix. Its
            // behaviours get Awake and Start only at the next frame, not Awake during Instantiate.
            GameObject copy = (GameObject)original.MemberwiseClone();
            copy.prefab = false;
            copy.components = new();
            foreach (Component c in original.components)
            {
                // MemberwiseClone is shallow, so list fields stay shared with the original,
                // whereas Unity gives the copy its own serialized lists.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.started = false;
                copy.components.Add(k);
            }
            Transform t = copy.transform;
            t.children = new();
            t.parent = parent;
            foreach (Transform child in original.transform) Copy(child.gameObject, t);
            Engine.objects.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal List<Component> components = new();
        internal bool prefab;

        // A prefab is kept out of the scene, with its children; Instantiate's copy joins it.
        public GameObject(string name = "New Game Object", bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        internal bool inScene => transform.parent ? transform.parent.gameObject.inScene : !prefab;

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake inside AddComponent; here a new behaviour waits for Engine.Frame.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            // A method that no component has is skipped silently; Unity's default options log an
            // error when a message has no receiver.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && m.enabled) m.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    // A parent's moves carry its children; rotation is the object's own.
    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal List<Transform> children = new();

        public Quaternion rotation = Quaternion.identity;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 position
        {
            get => parentTransform ? parentTransform.position + local : local;
            set => local = parentTransform ? value - parentTransform.position : value;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public List<Transform>.Enumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string methodName) => Engine.Resume((IEnumerator)Call(methodName, null), this);

        // Calls a callback by name, private ones too; what it throws is printed, as in the engine.
        internal object Call(string methodName, object argument)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }
    }

    public class ScriptableObject : Object { }

    public class Sprite : Object { }

    public class AnimationClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    public class HideInInspectorAttribute : Attribute { }
}
