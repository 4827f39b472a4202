// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): only the members the game's scripts call. Scripts are called by
// method name through reflection, as Unity does; see Engine.cs for the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
                return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return this == o as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original)
        {
            GameObject source = (original as GameObject) ?? ((Component)original).gameObject;
            // Only the root's components are copied, not its children, and the copied GameObject
            // is returned even for a Component; Unity clones the whole hierarchy and returns a
            // clone of the same type as the original.
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                copy.Attach(c.Copy());
            Engine.Log("show " + copy.name);
            return copy;
        }

        // Destroys the object at the end of the frame.
        public static void DestroyObject(Object obj)
        {
            ((GameObject)obj).dying = true;
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = (obj as GameObject) ?? ((Component)obj).gameObject;
            go.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal bool dying;
        bool isActive = true;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            Engine.objects.Add(this);
        }

        public bool active
        {
            get { return isActive; }
            set
            {
                if (isActive != value)
                    Engine.Log((value ? "show " : "hide ") + name);
                isActive = value;
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children)
                child.gameObject.SetActiveRecursively(state);
        }

        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
        public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            return components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            Engine.Created(c);
        }

        public void SendMessageUpwards(string methodName)
        {
            for (Transform t = transform; t != null; t = t.parent)
                Engine.Call(t.gameObject, methodName);
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's GameObject.Find also reads a name containing
            // "/" as a path through the hierarchy.
            return Engine.objects.Find(go => go.isActive && go.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(go => go.isActive && go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public Renderer renderer { get { return owner.renderer; } }
        public Camera camera { get { return owner.camera; } }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public Component[] GetComponents(Type type)
        {
            return owner.GetComponents(type);
        }

        public void SendMessageUpwards(string methodName)
        {
            owner.SendMessageUpwards(methodName);
        }

        internal Component Copy()
        {
            // A shallow copy: lists and other reference fields stay shared with the original,
            // where Unity's Instantiate gives the copy its own serialized values.
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Engine.Log("print " + message);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// A plain field: moving a parent leaves its children where they are, unlike Unity, where a
        /// child's world position follows its parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            return children.Find(t => t.gameObject.name == name);
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
