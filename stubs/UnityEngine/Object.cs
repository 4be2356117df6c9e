// Stand-in for Unity's engine: the object model (Object, GameObject, Component, Transform).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string ownName = "";
        public virtual string name { get => ownName; set => ownName = value; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object o)
        {
            if (o) Engine.pendingDestroy.Add(o);
        }

        /// <summary>Destroying happens at the end of the frame, as in Unity.</summary>
        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g) g.DestroyTree();
            else if (o is Component c && !(c is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = src.CloneTree(null, map);
            foreach (var c in map.Values.OfType<Component>().ToList()) c.Remap(map);
            Engine.Activate(copy);
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives a plain Transform to
            // objects that are not UI.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Activate(this);
            else foreach (var a in components.OfType<Animator>()) a.parameters.Clear();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Activate(this);
            return c;
        }

        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;
        public Component GetComponent(Type t)
        {
            var found = components.FirstOrDefault(c => t.IsInstanceOfType(c));
            // A missing component of a type in this assembly is added and returned here, while
            // Unity's GetComponent returns null.
            if (found == null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
                && t.Assembly == typeof(GameObject).Assembly && t != typeof(MonoBehaviour))
                found = AddComponent(t);
            return found;
        }

        internal void DestroyTree()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.DestroyTree();
            transform.SetParent(null);
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            Engine.roots.Remove(this);
        }

        internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
        {
            // The copy keeps the original's name, while Unity adds "(Clone)" to the name of the
            // top copied object.
            var copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            // Only position, scale and anchored position are copied, so rotation and sizeDelta
            // start fresh on the copy, unlike Unity.
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            ((RectTransform)copy.transform).anchoredPosition = ((RectTransform)transform).anchoredPosition;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var cc = (Component)c.CloneShallow();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in transform.children.ToList()) child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual object CloneShallow()
        {
            var c = (Component)MemberwiseClone();
            c.ResetClone();
            return c;
        }
        internal virtual void ResetClone() { }

        internal void Remap(Dictionary<object, object> map)
        {
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(this);
                    if (v != null && !(v is string) && map.TryGetValue(v, out var nv)) f.SetValue(this, nv);
                }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Rotation is only stored here; positions and scales never apply it, unlike Unity.
        /// </summary>
        public Vector3 eulerAngles, localEulerAngles;

        public Transform parent { get => parentT; set => SetParent(value); }
        public int childCount => children.Count;

        public Transform GetChild(int i)
        {
            while (children.Count <= i) new GameObject(name + "/" + children.Count).transform.SetParent(this, false);
            return children[i];
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parentT?.children.Remove(this);
            if (parentT == null) Engine.roots.Remove(gameObject);
            parentT = p;
            if (p != null) p.children.Add(this); else if (!gameObject.destroyed) Engine.roots.Add(gameObject);
            if (worldPositionStays) position = world;
            if (gameObject.activeInHierarchy) Engine.Activate(gameObject);
        }

        public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition);
            set => localPosition = parentT == null ? value : Vector3.Unscale(value - parentT.position, parentT.lossyScale);
        }

        public void Translate(Vector3 v) => position += v;
        public int GetSiblingIndex() => parentT == null ? Engine.roots.IndexOf(gameObject) : parentT.children.IndexOf(this);
        public void SetSiblingIndex(int i)
        {
            // Root objects keep their order here, while Unity reorders them too.
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Insert(Math.Min(Math.Max(i, 0), parentT.children.Count), this);
        }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
