// Stand-in for UnityEngine.GameObject: components, tag, activation, and Find by name and tag (active scene objects).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool isPrefab;
        internal bool awoken;
        bool selfActive = true;

        string tagName = "Untagged";
        // As in Unity, a tag must be defined in the tag list: the empty string never is.
        public string tag
        {
            get { return tagName; }
            set
            {
                // Only a null or empty tag is refused here, unlike Unity, which throws for any tag
                // missing from the project's tag list.
                if (string.IsNullOrEmpty(value)) throw new System.ArgumentException("Tag: " + value + " is not defined.");
                tagName = value;
            }
        }
        /// <summary>
        /// Any int is kept here, unlike Unity, which allows only layers 0 to 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            Attach(new Transform());
            if (register) Engine.Created(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf
        {
            get { return selfActive; }
            internal set { selfActive = value; }
        }

        public bool activeInHierarchy
        {
            get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            var before = Engine.ActiveBehaviours(this);
            selfActive = value;
            Engine.ActivationChanged(this, before);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(System.Type type)
        {
            var c = (Component)System.Activator.CreateInstance(type, true);
            if (c is Transform t)
            {
                ReplaceTransform(t);
                return t;
            }
            Attach(c);
            Engine.ComponentAdded(c);
            return c;
        }

        /// <summary>A RectTransform added to an object takes the place of its Transform, as in Unity.</summary>
        internal void ReplaceTransform(Transform t)
        {
            Transform old = transform;
            t.gameObject = this;
            t.localPosition = old.localPosition;
            t.localRotation = old.localRotation;
            t.localScale = old.localScale;
            components[0] = t;
            Transform parent = old.parent;
            old.SetParentRaw(null);
            t.SetParentRaw(parent);
            foreach (Transform child in old.children.ToArray()) child.SetParentRaw(t);
            old.destroyed = true;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(System.Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public Component GetComponentInChildren(System.Type type)
        {
            if (!activeInHierarchy) return null;
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform child in transform.children)
            {
                c = child.gameObject.GetComponentInChildren(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(System.Type type)
        {
            // Inactive objects on the chain are searched too, unlike Unity, whose default call
            // skips inactive GameObjects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            // Names are compared whole here, while Unity reads a name containing '/' as a
            // hierarchy path.
            foreach (GameObject go in Engine.Objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined finds nothing here, unlike Unity, which throws for it.
            foreach (GameObject go in Engine.Objects)
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject go in Engine.Objects)
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }
    }
}
