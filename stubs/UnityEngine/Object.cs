// Stand-in for the Unity engine (not here): the scene's objects, their components and the engine's
// messages, just as far as the project's scripts and their host use them. No frames, rendering or
// physics run; the host (example/ or tests/) sends the engine's messages itself.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Object overloads == so that a destroyed object equals null; this one doesn't, so a
    /// destroyed object stays non-null.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// A GameObject is copied with its children and components; references between them point
        /// at the copies, as in the engine. The copy stands in the scene and its components get
        /// Awake then Start. Anything else is copied member-wise.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject;
            if (source == null)
            {
                // A component is copied without its GameObject, unlike Unity, which clones the
                // whole GameObject and returns the clone's matching component.
                return original.Copy();
            }
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(null, copies);
            copy.name = source.name + "(Clone)";
            foreach (Object o in copies.Values)
            {
                if (o is Component)
                {
                    PointAtCopies(o, copies);
                }
            }
            List<GameObject> tree = copy.Tree();
            // Unity sends Start later, before the first Update, and not to disabled behaviours;
            // here Awake and Start both run now, enabled or not.
            foreach (string message in new[] { "Awake", "Start" })
            {
                foreach (GameObject g in tree)
                {
                    if (g.activeInHierarchy && !g.destroyed)
                    {
                        g.SendMessage(message);
                    }
                }
            }
            return copy;
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        static void PointAtCopies(Object component, Dictionary<Object, Object> copies)
        {
            for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Only Object and Object[] fields are re-pointed; other arrays and lists stay
                // shared with the original, while Unity gives the clone its own.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(component);
                    if (value is Object o && copies.ContainsKey(o))
                    {
                        f.SetValue(component, copies[o]);
                    }
                    else if (value is Object[] array)
                    {
                        Object[] copied = (Object[])array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                        {
                            if (copied[i] != null && copies.ContainsKey(copied[i]))
                            {
                                copied[i] = copies[copied[i]];
                            }
                        }
                        f.SetValue(component, copied);
                    }
                }
            }
        }

        /// <summary>
        /// A GameObject and its children leave the scene at once; their components then get
        /// OnDisable and OnDestroy. Their places in the parent's child list stay, as in the engine
        /// until the frame ends. A Component is removed from its object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null || obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            Component component = obj as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
            }
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
            {
                return;
            }
            List<GameObject> tree = gameObject.Tree().FindAll(g => g == gameObject || !g.destroyed);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                GameObject.all.Remove(g);
            }
            foreach (GameObject g in tree)
            {
                // Unity sends OnDisable only to components that were active and enabled; here
                // every object in the tree gets it, inactive ones too.
                g.SendMessage("OnDisable");
                g.SendMessage("OnDestroy");
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            // Inactive objects are included, unlike Unity's FindObjectsOfType, which by default
            // returns only active ones.
            foreach (GameObject g in GameObject.Scene())
            {
                if (g is T t)
                {
                    found.Add(t);
                }
                foreach (Component c in g.components)
                {
                    if (c is T tc)
                    {
                        found.Add(tc);
                    }
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool isAsset;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            this.isAsset = isAsset;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        bool inScene
        {
            get { return !destroyed && !transform.root.gameObject.isAsset; }
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal static List<GameObject> Scene()
        {
            return all.FindAll(g => g.inScene);
        }

        internal List<GameObject> Tree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            for (int i = 0; i < tree.Count; i++)
            {
                foreach (Transform child in tree[i].transform.children)
                {
                    tree.Add(child.gameObject);
                }
            }
            return tree;
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name);
            copies[this] = copy;
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.CopyValues(transform);
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            foreach (Component c in components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = (Component)c.Copy();
                cc.gameObject = copy;
                copy.components.Add(cc);
                copies[c] = cc;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyTree(copy.transform, copies);
            }
            return copy;
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable, OnDisable or first Awake is sent, as Unity would
            // send.
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends no Awake: the host sets the public fields first, then sends Awake and Start.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method, public or not, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
            {
                // A message that no component answers is ignored silently; Unity's default option
                // logs an error for it.
                MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(c, null);
                }
            }
        }

        public static GameObject Find(string name)
        {
            // Only the exact name matches; Unity's Find also takes a path with '/' separators.
            return Scene().Find(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Scene().Find(g => g.activeInHierarchy && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// No clock runs here, so the method is called at once.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }

        /// <summary>
        /// Invoke calls at once, so nothing is ever pending.
        /// </summary>
        public void CancelInvoke(string methodName)
        {
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// position and localPosition are independent fields; Unity derives each from the other
        /// through the parents, and reparenting here moves nothing.
        /// </summary>
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Follows a path of child names such as "a/b/c"; null when a part is missing.
        /// </summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        internal void CopyValues(Transform source)
        {
            position = source.position;
            localPosition = source.localPosition;
            localScale = source.localScale;
            localRotation = source.localRotation;
        }
    }
}
