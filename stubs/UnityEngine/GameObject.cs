// Stand-in for the Unity engine's GameObject (UnityEngine): components, activity, tags, lookups
// over the active objects of the scene, and SendMessage by method name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag in this stub, while Unity throws when a tag not defined in
        /// the project is set.
        /// </summary>
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool removed, kept, asset;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            EngineHost.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal override bool destroyed => removed;

        public void SetActive(bool value)
        {
            active = value;
            EngineHost.Awake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            EngineHost.Awake(this);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>The first such component on this object or its children, depth first, active ones only.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy)
                return null;
            return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        /// <summary>Calls the method on every script of this object; an inactive object gets nothing.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                received |= script.Receive(methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// A name with a slash is matched whole here, while Unity treats it as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => EngineHost.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        /// <summary>Copies this object and its children under the parent, noting each copy beside its original.</summary>
        internal GameObject Clone(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.Attach(parent);
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (var component in components.Skip(1))
                copy.components.Add((Component)(copies[component] = component.Clone(copy)));
            foreach (var child in transform.children.ToList())
                child.gameObject.Clone(copy.transform, copies);
            return copy;
        }

        internal void Remove()
        {
            foreach (var child in transform.children.ToList())
                child.gameObject.Remove();
            removed = true;
            transform.Attach(null);
            EngineHost.objects.Remove(this);
        }
    }
}
