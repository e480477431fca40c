// Stand-in for the Unity engine's object model (UnityEngine): Object, Component, Behaviour and
// MonoBehaviour. Messages such as Awake, Start, Update and OnClick are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool destroyed => false;

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>Destroys the object at the end of the frame in which the delay has passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj is GameObject gameObject)
                EngineHost.Later(EngineHost.destroys, gameObject, t);
        }

        /// <summary>
        /// Clones a GameObject with its children, transforms and components, named "X(Clone)"; the copies'
        /// references to objects inside the original point to their copies.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<Object, Object>();
            var clone = ((GameObject)original).Clone(null, copies);
            clone.name = original.name + "(Clone)";
            foreach (var script in copies.Values.OfType<MonoBehaviour>())
                script.Remap(copies);
            EngineHost.Awake(clone);
            return clone;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object exists) => exists != null;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool destroyed => gameObject.destroyed;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();

        internal virtual Component Clone(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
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

        public void Invoke(string methodName, float time)
        {
            EngineHost.Later(EngineHost.invokes, (this, methodName), time);
        }

        internal override Component Clone(GameObject owner)
        {
            var copy = (MonoBehaviour)base.Clone(owner);
            copy.awoken = copy.started = false;
            return copy;
        }

        /// <summary>Points fields that hold copied objects, alone or in arrays, at the copies.</summary>
        internal void Remap(Dictionary<Object, Object> copies)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(this) is Object reference && copies.TryGetValue(reference, out var copy))
                        field.SetValue(this, copy);
                    else if (field.GetValue(this) is Object[] references)
                    {
                        var mapped = (Object[])references.Clone();
                        for (int i = 0; i < mapped.Length; i++)
                            if (mapped[i] is Object item && copies.TryGetValue(item, out var itemCopy))
                                mapped[i] = itemCopy;
                        field.SetValue(this, mapped);
                    }
                }
        }

        /// <summary>
        /// Calls the named method, private ones included, with the value when it takes one. A method
        /// returning IEnumerator is started as a coroutine. False when this script has no such method.
        /// </summary>
        internal bool Receive(string methodName, object value)
        {
            MethodInfo method = null;
            for (var type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName);
            if (method == null)
                return false;
            object result;
            try
            {
                result = method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine && routine.MoveNext())
                EngineHost.coroutines.Add((this, routine));
            return true;
        }
    }
}
