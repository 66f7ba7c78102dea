// A plain stand-in of the Unity engine, not the engine: objects, components, scripts and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            return aLive == bLive && (!aLive || ReferenceEquals(a, b));
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            // Only live components are searched, so asking for typeof(GameObject) gives an empty
            // array in this stub, unlike Unity, which finds game objects too.
            List<Component> found = new List<Component>();
            foreach (Component c in Engine.Live<Component>())
                if (type.IsInstanceOfType(c)) found.Add(c);
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }

        /// <summary>Clones the whole object; references inside the clone point at the clone's own parts.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component component ? component.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> copies = new List<GameObject>();
            CloneTree(source, map, copies);
            foreach (Object copy in map.Values) Repoint(copy, map);
            foreach (GameObject copy in copies)
                foreach (Component c in copy.components) c.Cloned();
            Transform root = copies[0].transform;
            root.parentTransform = null;
            root.localPosition = position;
            root.localRotation = rotation;
            copies[0].name = source.name + "(Clone)";
            // The clone is always made active here, unlike Unity, where a clone of an inactive
            // object stays inactive.
            copies[0].activeSelf = true;
            Engine.objects.AddRange(copies);
            return map[original];
        }

        static void CloneTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> copies)
        {
            GameObject copy = (GameObject)source.MemberwiseClone();
            map[source] = copy;
            copies.Add(copy);
            foreach (Component c in source.components) map[c] = (Object)c.MemberwiseClone();
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, map, copies);
        }

        static void Repoint(Object copy, Dictionary<Object, Object> map)
        {
            for (Type t = copy.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(copy);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) field.SetValue(copy, mapped);
                    else if (value is IList list && !(value is Array))
                    {
                        IList newList = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list)
                            newList.Add(item is Object io && map.TryGetValue(io, out Object m) ? m : item);
                        field.SetValue(copy, newList);
                    }
                }
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy); } }
        /// <summary>
        /// This stub only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on
        /// the object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public bool CompareTag(string value) { return tag == value; }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return null;
        }

        /// <summary>
        /// A message that no script has a method for does nothing here, unlike Unity, whose default
        /// SendMessage logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour script) script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        internal override void Cloned() { awoken = started = false; }

        /// <summary>Calls the script's method of that name, private or not, the way the engine does.</summary>
        internal void Call(string methodName, object value = null)
        {
            var key = (GetType(), methodName, value != null);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = Array.Find(GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
                    m => m.Name == methodName && m.GetParameters().Length == (value != null ? 1 : 0));
            if (method == null) return;
            try { method.Invoke(this, value != null ? new[] { value } : null); }
            catch (TargetInvocationException e) { Console.WriteLine(name + "." + methodName + ": " + e.InnerException); }
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Parent scale plays no part in position here, unlike Unity, where a parent's
            // localScale stretches its children's offsets.
            get { return parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (!(parentTransform is null)) parentTransform.children.Remove(this);
                parentTransform = value;
                if (!(value is null)) value.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
