// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that src/ and the example host call.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj) => Destroy(obj, 0);

        /// <summary>Removes a GameObject and its children at the end of the frame, or after t seconds.</summary>
        public static void Destroy(Object obj, float t)
        {
            // Only a GameObject is removed in this stub, and a Component passed in is ignored,
            // unlike Unity, which removes just that component.
            if (obj is GameObject g) Engine.Destroy(g, t);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Activated(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        internal bool IsUnder(GameObject root) =>
            this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public override string ToString() => GetType().Name;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public override string ToString() => GetType().Name + " enabled=" + enabled;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the named method of this script once, after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        /// <summary>
        /// Returns nothing in this stub, where Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

        /// <summary>
        /// Writes to Engine.Out in this stub, where Unity sends the message to its log through
        /// Debug.Log.
        /// </summary>
        public static void print(object message) =>
            Engine.Out.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture));
    }

    /// <summary>Parents decide activity and destruction only; position and rotation are the object's own.</summary>
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (d.magnitude > 1e-6f) rotation = Quaternion.LookRotation(d);
        }

        public override string ToString() => "Transform position=" + position + " rotation=" + rotation;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute { }
}
