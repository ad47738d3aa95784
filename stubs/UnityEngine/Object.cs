// Stand-in for the Unity engine's objects, game objects and components: a plain scene that lets the game's scripts run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed object reads as false and equals null, as in the engine.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original, copy = new GameObject(source.name);
            copy.SetActive(false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            // This copies only the object's own components, and does so shallowly, unlike Unity's
            // Instantiate: children are not copied, and references to the original's components
            // are not redirected to the copies.
            foreach (Component c in source.components.Skip(1))
                copy.Add(c.Copy());
            copy.SetActive(source.activeSelf);
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// A component passed here is ignored, unlike Unity, which removes it.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            (obj as GameObject)?.Destroy();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Host.kept.Add((GameObject)target);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Host.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Host.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Inactive objects are found too, unlike Unity, whose Find returns only active ones.
        /// </summary>
        public static GameObject Find(string name) => Host.scene.FirstOrDefault(o => o.name == name);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>())
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            return Add((Component)Activator.CreateInstance(type));
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Wake();
            return component;
        }

        // Awake runs once for each behaviour, when its object is active in the scene and no scene is being built.
        internal void Wake()
        {
            // Only the object's own active flag counts here: a child of an inactive parent still
            // wakes and updates, unlike Unity.
            if (!activeSelf || Host.building || !Host.scene.Contains(this)) return;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                b.Send("Awake", null);
            }
        }

        internal void Destroy()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Host.scene.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in gameObject.components.ToArray()) c.Send(methodName, value);
        }

        // Calls the named method when this component has one, with the value if it takes a parameter.
        internal void Send(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour b) b.awoken = b.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

        public Transform parent
        {
            get => parentTransform;
            // Setting the parent keeps localPosition and localRotation, so the world pose changes,
            // unlike Unity's parent property, which keeps the world pose.
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class MultilineAttribute : Attribute { public MultilineAttribute(int lines) { } }
    public class HideInInspector : Attribute { }
}
