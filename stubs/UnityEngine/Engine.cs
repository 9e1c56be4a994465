// Stand-in for the Unity engine, which these machines lack: the objects, components and frame loop that
// the scripts in src/ call, written from those calls. No rendering; no physics beyond box overlaps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>Clones the object of a prefab or scene component, with its components and field values.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { layer = source.layer };
            copy.SetActive(source.activeSelf);
            copy.components.Clear();
            foreach (var part in source.components)
            {
                var clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
        }

        /// <summary>Schedules the object's end after the delay, at the end of a frame; each call schedules one.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

        public static T[] FindObjectsOfType<T>() where T : Component => Engine.Live<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public bool activeSelf { get; private set; } = true;

        /// <summary>A prefab stays out of the scene and takes no frames.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { gameObject = this };
            components.Add(part);
            return part;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    /// <summary>A child follows its parent's position; no rotation, and scale is not handed down.</summary>
    public sealed class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Runs to the first yield now, then one step a frame until it ends or its object is gone.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.routines.Add((this, routine));
        }

        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float time { get; internal set; }
    }

    public enum KeyCode { UpArrow, DownArrow }
    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The start fills keysDown and touches for one frame; the frame clears them.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Application
    {
        /// <summary>Read by the start, which ends the program once it is set.</summary>
        public static bool quitRequested { get; private set; }
        public static void Quit() => quitRequested = true;
    }

    /// <summary>The frame loop: the start calls Frame once for each 1/60 s of game time.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        internal static (AsyncOperation operation, int scene) loading;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static List<T> Live<T>() where T : Component =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Load();
            var scripts = Live<MonoBehaviour>();
            foreach (var script in scripts.Where(s => !s.awoken)) { script.awoken = true; script.Send("Awake"); }
            foreach (var script in scripts.Where(s => !s.started)) { script.started = true; script.Send("Start"); }
            Call(scripts, "FixedUpdate");
            Collide();
            Call(scripts, "Update");
            routines.RemoveAll(r => r.owner.destroyed || !r.routine.MoveNext());
            foreach (var (target, _) in destroys.Where(d => d.due <= Time.time).ToList()) End(target as GameObject);
            destroys.RemoveAll(d => d.target.destroyed);
            Input.keysDown.Clear();
            Input.touches.Clear();
        }

        /// <summary>Ends every object of the scene, with its coroutines, collisions and pending loads.</summary>
        internal static void Clear()
        {
            objects.ToList().ForEach(End);
            routines.Clear();
            destroys.Clear();
            touching.Clear();
            loading = default;
        }

        static void Call(List<MonoBehaviour> scripts, string message)
        {
            foreach (var script in scripts.Where(s => s.gameObject.activeSelf)) script.Send(message);
        }

        /// <summary>Progress rises by 0.3 a frame to 0.9; the frame after, the new scene replaces the old.</summary>
        static void Load()
        {
            var (operation, scene) = loading;
            if (operation == null) return;
            if (operation.progress < 0.9f)
            {
                operation.progress = Math.Min(operation.progress + 0.3f, 0.9f);
                return;
            }
            SceneManagement.SceneManager.LoadScene(scene);
            operation.isDone = true;
        }

        /// <summary>OnCollisionEnter2D goes once to both objects when their boxes begin to overlap.</summary>
        static void Collide()
        {
            var boxes = Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                Tell(a, b);
                Tell(b, a);
            }
            touching = now;
        }

        static void Tell(Collider2D self, Collider2D other)
        {
            foreach (var script in self.gameObject.components.OfType<MonoBehaviour>())
                script.Send("OnCollisionEnter2D", new Collision2D { transform = other.transform });
        }

        // The scripts destroy only whole objects.
        static void End(GameObject gone)
        {
            if (gone == null || gone.destroyed) return;
            objects.Remove(gone);
            gone.destroyed = true;
            gone.components.ForEach(c => c.destroyed = true);
        }
    }
}
