// Stand-in for what the Unity engine does between the scripts: the scene, its frames and level loading.
// The host (the example, a test) registers the scenes, runs frames, holds keys and sets axes through it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static bool building;
        internal static string pending;
        internal static AsyncOperation operation;
        public static string level { get; private set; }
        public static bool quit { get; internal set; }

        public static void Register(string name, Action build)
        {
            builders[name] = build;
        }

        // An empty scene, no keys, no saved preferences, time 0, and a phone that has no sensor.
        public static void Reset()
        {
            scene.ToList().ForEach(o => o.Destroy());
            kept.Clear();
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.axes.Clear();
            PlayerPrefs.ints.Clear();
            Time.time = 0;
            level = pending = null;
            operation = null;
            quit = false;
            PhoneActivity.current = new PhoneActivity();
        }

        // Replaces the scene, but for what went to DontDestroyOnLoad, with the one built under that name.
        public static void Load(string name)
        {
            pending = null;
            scene.Where(o => !kept.Contains(o)).ToList().ForEach(o => o.Destroy());
            level = name;
            building = true;
            builders.GetValueOrDefault(name)?.Invoke();
            building = false;
            scene.ToList().ForEach(o => o.Wake());
            if (operation != null) operation.progress = 1;
            operation = null;
        }

        // A GameObject that stands outside the scene, to be copied by Instantiate.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void Press(KeyCode key)
        {
            if (Input.held.Add(key)) Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key)) Input.up.Add(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            Input.axes[axisName] = value;
        }

        public static void Frame(float deltaTime = 1f / 60)
        {
            if (pending != null) Load(pending);
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (string message in new[] { "Start", "FixedUpdate", "Update", "LateUpdate" }) Each(message);
            foreach (Event e in Input.down.Select(key => new Event { keyCode = key, type = EventType.KeyDown }).Append(new Event()))
            {
                Event.current = e;
                Each("OnGUI");
            }
            Input.down.Clear();
            Input.up.Clear();
        }

        // Start runs once, before the first frame of an enabled behaviour on an active object.
        static void Each(string message)
        {
            foreach (MonoBehaviour b in scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
            {
                if (!b || !b.gameObject.activeSelf || !b.enabled || (message == "Start") == b.started) continue;
                b.started = true;
                b.Send(message, null);
            }
        }
    }
}
