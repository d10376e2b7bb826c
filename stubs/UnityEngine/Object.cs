// Stand-in for Unity's UnityEngine.Object, GameObject, Component, MonoBehaviour, Transform,
// RectTransform and Sprite: not Unity, only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies the whole hierarchy with its components and their serialized fields (public or
        /// [SerializeField]). References to objects inside the original point at their copies,
        /// references outside it stay. The copy is named as the original with "(Clone)" after it, and is awake.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(original, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
                if (pair.Key is Component component)
                    CopySerializedFields(component, (Component)pair.Value, copies);
            copy.name = original.name + "(Clone)";
            EngineLoop.Load(copy);
            return copy;
        }

        /// <summary>
        /// The object leaves the hierarchy at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj) => EngineLoop.Destroy(obj);

        static GameObject CopyHierarchy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            foreach (Component component in original.components)
                copies[component] = copy.AddComponent(component.GetType());
            foreach (Transform child in original.transform.children)
                CopyHierarchy(child.gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }

        static void CopySerializedFields(Component original, Component copy, Dictionary<Object, Object> copies)
        {
            for (Type type = original.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        field.SetValue(copy, Remap(field.GetValue(original), copies));
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object obj)
                return copies.TryGetValue(obj, out Object copy) ? copy : obj;
            if (value is Array array)
            {
                var arrayCopy = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    arrayCopy.SetValue(Remap(array.GetValue(i), copies), i);
                return arrayCopy;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        // The transform comes first.
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A RectTransform takes the place of the Transform, so add it before any child.
        /// </summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                components.Insert(0, newTransform);
                transform = newTransform;
            }
            else
                components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform current = transform; current != null; current = current.parent)
            {
                T found = current.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform Find(string childName) => children.Find(child => child.name == childName);

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;
    }

    /// <summary>
    /// A blank placeholder for the art: it has a name and nothing else.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }
}
