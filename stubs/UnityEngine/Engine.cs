// Stand-in for the Unity player loop, and the host side that example/ and tests/ drive: scenes are
// registered as builders by name; a frame advances time by 0.02 s, steps the physics, calls Start,
// Update and LateUpdate, then removes destroyed objects and runs a pending LoadLevel. Everything
// that would be drawn or heard is one trace line, time first.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Component> waking;

        public static readonly List<string> Lines = new List<string>();
        public static bool Echo;

        public static void Register(string scene, Action build)
        {
            scenes[scene] = build;
        }

        public static void Reset()
        {
            objects = new List<GameObject>();
            scenes.Clear();
            Lines.Clear();
            pendingLevel = null;
            Time.fixedTime = 0;
            Input.down = Input.held = Input.up = false;
            Random.source = new System.Random(0);
            Physics.Reset();
        }

        public static void Log(string text)
        {
            string line = string.Format("{0,7:0.00} {1}", Time.fixedTime, text);
            Lines.Add(line);
            if (Echo)
                Console.WriteLine(line);
        }

        public static void Start(string scene)
        {
            Load(scene);
        }

        // An object outside the scene, for scripts to Instantiate.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            objects.Remove(go);
            return go;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
                Frame();
        }

        // Holds the pointer down at a screen point for one frame.
        public static void Press(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = Input.held = true;
            Frame();
            Input.down = Input.held = false;
        }

        // Lets the pointer go where it was pressed, for one frame.
        public static void Release()
        {
            Input.up = true;
            Frame();
            Input.up = false;
        }

        // The editor's gizmo pass.
        public static void DrawGizmos()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.active)
                    Call(go, "OnDrawGizmos");
        }

        static void Frame()
        {
            Time.fixedTime += Time.deltaTime;
            Physics.Step();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (go.active && c is Behaviour b && !b.started)
                    {
                        b.started = true;
                        Call(c, "Start");
                    }
            Each("Update");
            Each("LateUpdate");
            foreach (GameObject go in objects.ToArray())
                if (go.dying)
                {
                    Remove(go);
                    Log("destroy " + go.name);
                }
            if (pendingLevel != null)
                Load(pendingLevel);
            AndroidJNI.EndFrame();
        }

        static void Each(string method)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (go.active)
                        Call(c, method);
        }

        static void Load(string scene)
        {
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.keep)
                    Remove(go);
            Log("load " + scene);
            waking = new List<Component>();
            // A scene name never registered throws KeyNotFoundException here, after the old
            // scene's objects are already removed; Unity instead logs that the level cannot be
            // loaded and keeps the current scene.
            scenes[scene]();
            List<Component> woken = waking;
            waking = null;
            // Awake goes to every component the builder added, even on an object the builder set
            // inactive; Unity does not wake the components of an inactive object until it is
            // activated.
            foreach (Component c in woken)
                Call(c, "Awake");
        }

        internal static void Created(Component c)
        {
            if (c is Behaviour b)
                b.started = false;
            if (!objects.Contains(c.gameObject))
                return;
            if (waking != null)
                waking.Add(c);
            else
                Call(c, "Awake");
        }

        static void Remove(GameObject go)
        {
            if (!objects.Remove(go))
                return;
            foreach (Transform child in go.transform.children.ToArray())
                Remove(child.gameObject);
            foreach (Component c in go.components)
                Call(c, "OnDestroy");
            go.transform.parent = null;
            go.destroyed = true;
        }

        internal static void Call(GameObject go, string method, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
                Call(c, method, args);
        }

        // Calls the most derived declaration of the method, public or private, as Unity does.
        internal static void Call(Component c, string method, params object[] args)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                    {
                        try
                        {
                            m.Invoke(c, args);
                        }
                        catch (TargetInvocationException e)
                        {
                            Log("error " + c.GetType().Name + "." + method + ": " + e.InnerException.Message);
                        }
                        return;
                    }
            }
        }
    }
}
