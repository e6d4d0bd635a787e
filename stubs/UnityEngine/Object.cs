// Stand-in for the Unity engine: its objects, scene, prefabs and frame loop, as far as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// Unity's Instantiate adds "(Clone)" to the name and also copies private serialized
        /// fields; this stub keeps the source name, accepts only GameObjects and copies only public
        /// instance fields of each component, pointing references into the copied hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)(Object)original, map);
            foreach (var pair in map.Where(pair => pair.Key is Component))
            {
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                }
            }
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform transform = ((GameObject)(Object)copy).transform;
            transform.position = position;
            transform.localRotation = rotation;
            return copy;
        }

        /// <summary>
        /// Unity defers destruction to the end of the frame and also accepts components; here a
        /// GameObject leaves the scene at once, and anything else fails the cast.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Transform transform = ((GameObject)obj).transform;
            transform.SetParent(null);
            GameObject.roots.Remove(transform.gameObject);
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            foreach (Component component in source.components)
            {
                map[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object[] list)
            {
                var copy = (Object[])list.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy[i] = (Object)Remap(copy[i], map);
                }
                return copy;
            }
            return value is Object obj && map.TryGetValue(obj, out Object copied) ? copied : value;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];
        internal bool live => activeSelf && (transform.parent == null ? roots.Contains(this) : transform.parent.gameObject.live);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            roots.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform)
            {
                components[0] = component;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public static GameObject Find(string path)
        {
            GameObject found = null;
            foreach (string part in path.Split('/'))
            {
                var candidates = found == null ? roots : found.transform.children.Select(child => child.gameObject);
                found = candidates.FirstOrDefault(candidate => candidate.activeSelf && candidate.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        internal static List<T> Active<T>()
        {
            var list = new List<T>();
            void Visit(GameObject obj)
            {
                if (obj.activeSelf)
                {
                    list.AddRange(obj.components.OfType<T>());
                    obj.transform.children.ForEach(child => Visit(child.gameObject));
                }
            }
            roots.ForEach(Visit);
            return list;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public Vector3 position
        {
            // Unity applies parents' rotation and scale to the world position; this stub only sums
            // local positions up the chain.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Unity's SetParent(parent) keeps the world position by changing localPosition; this stub
        /// keeps localPosition, so the world position moves with the new parent.
        /// </summary>
        public void SetParent(Transform value)
        {
            if (parentTransform == null)
            {
                GameObject.roots.Remove(gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = value;
            if (value == null)
            {
                GameObject.roots.Add(gameObject);
            }
            else
            {
                value.children.Add(this);
            }
        }

        public void Translate(Vector3 translation) => localPosition = localPosition + translation;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class MonoBehaviour : Component
    {
        private bool awoken;
        private bool started;
        private List<IEnumerator> routines = new List<IEnumerator>();

        /// <summary>
        /// Unity honours yielded values such as WaitForSeconds and returns a Coroutine; here a
        /// routine advances one step per Frame while its object is live, whatever it yields, and
        /// nothing is returned.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }

        private void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        internal static void Frame()
        {
            List<MonoBehaviour> list = GameObject.Active<MonoBehaviour>();
            var running = list.SelectMany(behaviour => behaviour.routines.Select(routine => (behaviour, routine))).ToList();
            foreach (MonoBehaviour behaviour in list.Where(behaviour => !behaviour.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in list.Where(behaviour => !behaviour.started && behaviour.gameObject.live))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in list.Where(behaviour => behaviour.gameObject.live))
            {
                behaviour.Call("Update");
            }
            foreach (var (behaviour, routine) in running.Where(pair => pair.behaviour.gameObject.live))
            {
                if (!routine.MoveNext())
                {
                    behaviour.routines.Remove(routine);
                }
            }
            Event.current = new Event { isKey = Input.key != null, keyCode = Input.key.GetValueOrDefault() };
            foreach (MonoBehaviour behaviour in GameObject.Active<MonoBehaviour>().Where(behaviour => behaviour.started))
            {
                behaviour.Call("OnGUI");
            }
            Input.key = null;
            Input.mouse = false;
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path) => prefabs.GetValueOrDefault(path);
    }

    public static class Application
    {
        internal static bool quit;

        public static void Quit() => quit = true;
    }
}
