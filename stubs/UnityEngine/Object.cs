// Stand-in for the Unity engine's scene objects (no registry serves Unity): Object, GameObject,
// Component, Behaviour, MonoBehaviour and Transform, with the members the scripts call and the
// engine's part in them: messages by name, coroutines, activation and destroyed objects equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity's Component.name reads and writes its GameObject's name; here the name is
            // copied once, so renaming the object later leaves its components' names unchanged.
            T component = new T { name = name };
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
                Engine.Wake(script);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            List<MonoBehaviour> scripts = Tree().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            List<MonoBehaviour> wasLive = scripts.Where(s => s.Live).ToList();
            active = value;
            foreach (MonoBehaviour script in scripts)
                Engine.Wake(script);
            // Unity sends OnEnable to scripts that become live; here only OnDisable is sent, in
            // SetActive and in Behaviour.enabled alike.
            foreach (MonoBehaviour script in wasLive.Where(s => !s.Live))
                script.Send("OnDisable");
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.ToList().SelectMany(child => child.gameObject.Tree()));

        internal void SendToScripts(string message, object argument = null)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                if (script.Live)
                    script.Send(message, argument);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled && !value && this is MonoBehaviour script && script.Live)
                    script.Send("OnDisable");
                isEnabled = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        internal bool Live => !destroyed && awoken && enabled && gameObject.activeInHierarchy;

        /// <summary>Calls the message of that name, private ones too; an IEnumerator it returns runs as a coroutine.</summary>
        internal void Send(string message, object argument = null)
        {
            if (!messages.TryGetValue((GetType(), message), out MethodInfo method))
                messages[(GetType(), message)] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            object result = null;
            try
            {
                result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            if (result is IEnumerator routine)
                StartCoroutine(routine);
        }

        /// <summary>
        /// Unity's StartCoroutine returns a Coroutine; this one returns nothing.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);

        /// <summary>
        /// Invoke runs as a coroutine here, so StopAllCoroutines cancels it too, which it does not
        /// do to Unity's Invoke.
        /// </summary>
        public void Invoke(string methodName, float time) => StartCoroutine(InvokeAfter(methodName, time));

        private IEnumerator InvokeAfter(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Send(methodName);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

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

        /// <summary>The parent's position plus localPosition; scale and rotation do not carry to children.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }
}
