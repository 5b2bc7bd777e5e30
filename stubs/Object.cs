// Stand-in for the Unity engine, so the scripts run without it: objects, components, transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything in a scene; a destroyed object compares equal to null and is false.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object obj) => obj != null;

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destroys a game object with its children at once; its behaviours get OnDisable first.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go && go)
            {
                foreach (var behaviour in go.GetComponentsInChildren<MonoBehaviour>(false).Where(b => b.woke))
                {
                    Engine.Call(behaviour, "OnDisable");
                }
                foreach (var component in go.GetComponentsInChildren<Component>(true))
                {
                    component.destroyed = component.gameObject.destroyed = true;
                }
                go.transform.SetParent(null);
                SceneManager.roots.Remove(go);
            }
        }

        /// <summary>
        /// Copies a game object and its children into the scene, awake; references inside the copy
        /// point at the copy. As the editor serializes, only public fields of value, string and object
        /// types are copied.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var loading = Engine.loading;
            Engine.loading = true;
            var copy = Copy(source, null, map);
            Engine.loading = loading;
            foreach (var pair in map.Where(p => !(p.Key is Transform || p.Key is GameObject)))
            {
                foreach (var field in pair.Key.GetType().GetFields())
                {
                    var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                    if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
                    {
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                    }
                }
            }
            copy.name = source.name + "(Clone)";
            Engine.Wake(copy);
            return copy as T;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var from = source.transform;
            var copy = new GameObject(source.name, from is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            var to = copy.transform;
            to.SetParent(parent);
            (to.localPosition, to.eulerAngles, to.localScale, copy.activeSelf) = (from.localPosition, from.eulerAngles, from.localScale, source.activeSelf);
            map[source] = copy;
            map[from] = to;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                map[component] = copy.AddComponent(component.GetType());
            }
            foreach (var child in from.children)
            {
                Copy(child.gameObject, to, map);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Array array)
            {
                var copy = (IList)array.Clone();
                for (int i = 0; i < copy.Count; i++)
                {
                    copy[i] = Remap(copy[i], map);
                }
                return copy;
            }
            return value is Object obj && map.TryGetValue(obj, out var mapped) ? mapped : value;
        }
    }

    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    /// <summary>
    /// A component that can be switched on.
    /// </summary>
    public class Behaviour : Component
    {
    }

    /// <summary>
    /// A scripted component: the engine calls its Awake, Start, Update, LateUpdate and OnDisable.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool woke;
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.body == routine);
    }

    /// <summary>
    /// An object of the scene (or, built by Resources.Load, an asset outside it) holding components.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool asset = Resources.building > 0;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            transform.SetParent(null);
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return includeInactive || activeSelf
                ? GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray()
                : new T[0];
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = Attach((Component)Activator.CreateInstance(type, true));
            Engine.Wake(this);
            return component;
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (!asset && component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
            return component;
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
            {
                Engine.Call(component, methodName);
            }
        }

        /// <summary>
        /// Finds an active object by its path from a root object.
        /// </summary>
        public static GameObject Find(string name)
        {
            var parts = name.Split(new[] { '/' }, 2);
            return SceneManager.roots.Where(r => r.name == parts[0])
                .Select(r => parts.Length > 1 ? r.transform.Find(parts[1]) : r.transform)
                .FirstOrDefault(t => t != null && t.gameObject.activeInHierarchy)?.gameObject;
        }
    }

    /// <summary>
    /// Place of an object in the hierarchy; the world position adds the parents' positions, while
    /// rotation and scale are not passed down.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 eulerAngles { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform value)
        {
            parent?.children.Remove(this);
            SceneManager.roots.Remove(gameObject);
            parent = value;
            if (value != null)
            {
                value.children.Add(this);
            }
            else if (!gameObject.asset)
            {
                SceneManager.roots.Add(gameObject);
            }
        }

        /// <summary>
        /// Finds a child by a path of names, inactive ones included.
        /// </summary>
        public Transform Find(string path) => path.Split('/').Aggregate(this, (t, name) => t?.children.Find(c => c.gameObject.name == name));

        /// <summary>
        /// Turns the object about an axis through a point by an angle in degrees.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var v = position - point;
            double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            var dot = (axis.x * v.x + axis.y * v.y + axis.z * v.z) * (1 - cos);
            var cross = new Vector3(axis.y * v.z - axis.z * v.y, axis.z * v.x - axis.x * v.z, axis.x * v.y - axis.y * v.x);
            position = point + v * (float)cos + cross * (float)sin + axis * (float)dot;
            eulerAngles += axis * angle;
        }
    }

    /// <summary>
    /// Transform of a UI object; the anchored position is the x and y of the local position.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
