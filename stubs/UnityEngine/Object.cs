// A plain stand-in for Unity (UnityEngine): objects, components and behaviours, written from the
// calls that 001_part/src makes. It renders nothing; Host.cs runs the frames.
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
        internal virtual bool Alive => !destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, original.transform.rotation);

        // Copies the object and its components with their serialized fields. References to the
        // original's own object and components point at the copy; each copy gets its own UnityEvents.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)", active: original.activeSelf) { tag = original.tag, layer = original.layer };
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var map = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
            foreach (var component in original.components.Skip(1))
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            foreach (var component in original.components.Skip(1))
                foreach (var field in SerializedFields(component.GetType()))
                {
                    object value = field.GetValue(component);
                    // A copy's UnityEvents start empty here; Unity copies the original's
                    // persistent listeners.
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(field.FieldType)) value = Activator.CreateInstance(field.FieldType);
                    else if (value is Array array) value = array.Clone();
                    else if (value != null && map.TryGetValue(value, out var own)) value = own;
                    field.SetValue(map[component], value);
                }
            copy.Wake(copy.components);
            return copy;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        yield return field;
        }

        // Destroy takes effect at the end of the frame.
        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);

        public static T FindAnyObjectByType<T>() where T : Object => Host.Active<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool prefab;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool active, bool prefab = false)
        {
            this.name = name;
            activeSelf = active;
            this.prefab = prefab;
            transform = Attach(new Transform());
            if (!prefab) Host.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; }
        // There are no parents here, so an object is active in the hierarchy when it is active.
        public bool activeInHierarchy => activeSelf;

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Unity calls Awake and, when active, OnEnable at once; prefabs stay asleep.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            foreach (var field in SerializedFields(typeof(T)))
                if (typeof(Events.UnityEventBase).IsAssignableFrom(field.FieldType) && field.GetValue(component) == null)
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            Wake(new[] { component });
            return component;
        }

        internal void Wake(IEnumerable<Component> which)
        {
            if (prefab || !activeSelf) return;
            foreach (var behaviour in which.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.awoken) { behaviour.awoken = true; behaviour.Message("Awake"); }
                behaviour.Message("OnEnable");
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Wake(components);
            else if (!prefab) Send("OnDisable");
        }

        internal void Send(string message, object argument = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.Message(message, argument);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Alive => !destroyed && gameObject.Alive;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        // There are no parents here, so local and world positions are the same.
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        // Unity finds its messages by name, private ones included.
        internal void Message(string message, object argument = null)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // An exception from a message goes on up to the caller here; Unity logs it and goes on
            // with the other scripts.
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }

        // The first step runs at once; after that the frame loop resumes it once a frame.
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var routine = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (routine.MoveNext()) Host.coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Host.coroutines.Remove(routine);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    public class ScriptableObject : Object { }
    public class Texture2D : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
