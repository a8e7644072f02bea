// Stand-in of Unity's object model (Object, GameObject, Component, Transform): a plain replacement
// written from how the game's scripts use it, not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// DontDestroyOnLoad has an empty body in this stub, so the object is left as it was. In Unity,
    /// a call marks the object so that it survives scene loads.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object b ? this == b : o == null && destroyed;
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>Clones the object's whole tree with its components' field values.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Engine.CloneTree(src, null, map);
            clone.name = src.name + "(Clone)";
            Engine.roots.Add(clone);
            if (clone.activeInHierarchy) Engine.Activate(clone);
            return (T)map[original];
        }
        public static void Destroy(Object o) => Engine.pendingDestroy.Add(o);
        public static void DontDestroyOnLoad(Object o) { }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var go in Engine.ActiveObjects())
                foreach (var c in go.components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool _active = true;
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, new Type[0]) { }
        /// <summary>As in Unity, typeof(RectTransform) among the types gives the object a RectTransform.</summary>
        public GameObject(string name, params Type[] types) : this(name, Array.IndexOf(types, typeof(RectTransform)) >= 0, null)
        {
            Engine.roots.Add(this);
            foreach (var t in types) if (t != typeof(RectTransform)) AddComponent(t);
        }
        internal GameObject(string name, bool rect, Transform parent)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.go = this;
            components.Add(transform);
            if (parent != null) { transform._parent = parent; parent.children.Add(transform); }
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !destroyed && (transform._parent == null || transform._parent.gameObject.activeInHierarchy);
        internal bool IsPrefab => transform._parent == null ? isPrefab : transform._parent.gameObject.IsPrefab;
        internal bool Live => activeInHierarchy && !IsPrefab;

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = Live;
            _active = value;
            if (Engine.building) return;
            if (!was && Live) Engine.Activate(this);
            else if (was && !Live) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = Engine.Create(type);
            c.go = this;
            components.Add(c);
            // Unity's serializer gives a new scene object empty lists and arrays.
            foreach (var f in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
                if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                    f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
            if (!Engine.building && Live) Engine.Wake(c);
            return c;
        }
        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default;
        }
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();

        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            foreach (var go in Engine.ActiveObjects())
            {
                var t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t._parent; i--; }
                if (i < 0) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();

        /// <summary>The object itself always; children only while active in hierarchy.</summary>
        public T GetComponentInChildren<T>()
        {
            T own = go.GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
                if (child.gameObject.activeInHierarchy)
                {
                    T t = child.GetComponentInChildren<T>();
                    if (t != null) return t;
                }
            return default;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub, so switching it on or off runs neither OnEnable nor
        /// OnDisable. In Unity, enabled is a property, and changing it calls those methods on a
        /// MonoBehaviour.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing in this stub. In Unity, StartCoroutine returns a Coroutine handle that
        /// StopCoroutine also accepts.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        /// <summary>Stops the coroutine running this very enumerator; a new one stops nothing.</summary>
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.e == routine);
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// A plain field that takes no account of the parent. In Unity, rotation is the world
        /// rotation and follows the parent's, and Rotate turns in local space by composing
        /// quaternions, not by adding Euler angles.
        /// </summary>
        public Quaternion rotation;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];

        /// <summary>Keeps the world position, as Unity's default does.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if (_parent != null) _parent.children.Remove(this); else Engine.roots.Remove(gameObject);
            _parent = p;
            if (p != null) p.children.Add(this); else Engine.roots.Add(gameObject);
            position = world;
        }
        public Vector3 position
        {
            // Only the parent's position is added here, and its rotation and scale are ignored. In
            // Unity, the world position passes through the parent's full transform.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }
        public void Rotate(Vector3 euler) => rotation = Quaternion.Euler(rotation.eulerAngles + euler);

        /// <summary>A child by name or "A/B" path, inactive ones too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform { }
}
