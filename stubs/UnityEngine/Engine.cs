// Stand-in for the Unity engine's core: objects, components, their lifecycle, frames, coroutines and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// The host's hook: each Step runs one frame (Start, Update, coroutines, tweens, LateUpdate,
    /// end-of-frame destruction, then a pending scene load).
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> s_Roots = new List<GameObject>();
        internal static List<Component> s_StartQueue = new List<Component>();
        internal static List<Object> s_DestroyQueue = new List<Object>();
        internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static string s_SceneName = "";
        internal static string s_PendingScene;
        internal static int s_Loading;
        static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        public static void Step(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            // Coroutines started during this frame's Start and Update first resume next frame.
            Coroutine[] running = s_Coroutines.ToArray();
            RunStarts();
            foreach (Behaviour b in LiveBehaviours())
            {
                if (b.m_Started && b.m_Live) Call(b, "Update");
            }
            foreach (Coroutine co in running)
            {
                co.Tick();
            }
            DG.Tweening.DOTween.Step(Time.deltaTime, seconds);
            foreach (Behaviour b in LiveBehaviours())
            {
                if (b.m_Started && b.m_Live) Call(b, "LateUpdate");
            }
            while (s_DestroyQueue.Count > 0)
            {
                Object o = s_DestroyQueue[0];
                s_DestroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                s_PendingScene = null;
                foreach (GameObject go in s_Roots.ToArray())
                {
                    if (!go.m_Keep) DestroyNow(go);
                }
                s_SceneName = scene;
                // Unlike Unity, nothing is read from a scene file: the new scene holds only this
                // empty root object named after it, beside the kept objects.
                new GameObject(scene);
            }
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                Component[] list = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (Behaviour b in list)
                {
                    if (!b.m_Started && b.m_Live)
                    {
                        b.m_Started = true;
                        Call(b, "Start");
                    }
                }
            }
        }

        internal static List<Behaviour> LiveBehaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in s_Roots.ToArray()) Collect(go, list);
            return list;
        }

        static void Collect(GameObject go, List<Behaviour> list)
        {
            if (!go.m_ActiveSelf) return;
            foreach (Component c in go.m_Components)
            {
                if (c is Behaviour b) list.Add(b);
            }
            foreach (Transform t in go.transform.m_Children) Collect(t.m_GameObject, list);
        }

        /// <summary>
        /// Awake, then OnEnable for each enabled behaviour, for every object that is now active in
        /// the scene, depth first.
        /// </summary>
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!c.m_Awoken)
                {
                    c.m_Awoken = true;
                    Call(c, "Awake");
                }
                if (c is Behaviour b && b.enabled) Enable(b);
            }
            foreach (Transform t in go.transform.m_Children.ToArray()) Activate(t.m_GameObject);
        }

        internal static void Enable(Behaviour b)
        {
            if (b.m_Live || b.m_Destroyed || !b.m_GameObject.activeInHierarchy) return;
            b.m_Live = true;
            Call(b, "OnEnable");
            if (!b.m_Started) s_StartQueue.Add(b);
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.m_Live) return;
            b.m_Live = false;
            s_Coroutines.RemoveAll(co => co.m_Owner == b);
            Call(b, "OnDisable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is Behaviour b) Disable(b);
            }
            foreach (Transform t in go.transform.m_Children.ToArray()) Deactivate(t.m_GameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                Deactivate(go);
                MarkDestroyed(go);
                if (go.transform.m_Parent != null)
                {
                    go.transform.m_Parent.m_Children.Remove(go.transform);
                    LayoutChanged(go.transform.m_Parent);
                }
                s_Roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b) Disable(b);
                if (c.m_Awoken) Call(c, "OnDestroy");
                c.m_Destroyed = true;
                c.m_GameObject.m_Components.Remove(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Awoken) Call(c, "OnDestroy");
                c.m_Destroyed = true;
            }
            go.m_Destroyed = true;
            foreach (Transform t in go.transform.m_Children.ToArray()) MarkDestroyed(t.m_GameObject);
        }

        internal static void LayoutChanged(Transform parent)
        {
            HorizontalLayoutGroup layout = parent.GetComponent<HorizontalLayoutGroup>();
            if (layout != null) layout.Layout();
        }

        internal static GameObject Find(GameObject go, string name)
        {
            if (!go.m_ActiveSelf) return null;
            if (go.name == name) return go;
            foreach (Transform t in go.transform.m_Children)
            {
                GameObject found = Find(t.m_GameObject, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Private lifecycle and message methods are found by name on the type and its bases.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == args && found == null) found = m;
                }
            }
            s_Methods[key] = found;
            return found;
        }

        internal static object Invoke(MethodInfo m, object target, params object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // The script's exception is rethrown with its own stack trace and leaves
                // Engine.Step, ending the frame there; Unity logs such an exception and goes on
                // with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                return null;
            }
        }

        internal static void Call(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name, 0);
            if (m == null) return;
            object result = Invoke(m, c);
            // Any lifecycle method returning IEnumerator runs as a coroutine here, Awake and
            // Update included; Unity does this for Start but not for Awake or Update.
            if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
        }

        /// <summary>
        /// Instantiate clones a whole hierarchy: components by their serialized fields (public or
        /// [SerializeField]; every field of the engine's own types), with references inside the
        /// hierarchy pointed at the clones.
        /// </summary>
        internal static GameObject Clone(GameObject src, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            s_Loading++;
            GameObject root = CloneTree(src, map);
            s_Loading--;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            root.MarkScene(false);
            root.name = src.name + "(Clone)";
            root.transform.SetParent(parent, false);
            if (parent == null) s_Roots.Add(root);
            Activate(root);
            return root;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform)
                {
                    if (c is RectTransform rect) go.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
                    go.transform.localPosition = src.transform.localPosition;
                    go.transform.localScale = src.transform.localScale;
                    map[c] = go.transform;
                    continue;
                }
                map[c] = go.AddComponent(c.GetType());
            }
            foreach (Transform t in src.transform.m_Children)
            {
                GameObject child = CloneTree(t.m_GameObject, map);
                child.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(child.transform);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            if (from is Behaviour b) ((Behaviour)to).m_Enabled = b.m_Enabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is UnityEventBase e) return e.CloneWith(map);
            // An array is not a generic type, so an array field is shared by original and clone
            // with its references not remapped, and so is a field holding a plain serializable
            // class; Unity gives the clone its own copies.
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    public class Object
    {
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name { get => m_Name; set => m_Name = value; }

        /// <summary>
        /// A destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool anull = (object)a == null || a.m_Destroyed;
            bool bnull = (object)b == null || b.m_Destroyed;
            if (anull || bnull) return anull && bnull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if ((object)obj != null && !Engine.s_DestroyQueue.Contains(obj)) Engine.s_DestroyQueue.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).m_GameObject;
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            t.m_GameObject.m_Keep = true;
        }

        /// <summary>
        /// The first behaviour of that type on an active object of the scene, awake or not yet.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            // Only Behaviours are searched, so a Transform or other plain Component is never found
            // here, while Unity's FindObjectOfType finds any component type.
            foreach (Behaviour b in Engine.LiveBehaviours())
            {
                if (b is T found) return found;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original is GameObject go) return Engine.Clone(go, parent) as T;
            Component c = (Component)(Object)original;
            GameObject clone = Engine.Clone(c.m_GameObject, parent);
            return clone.GetComponent(c.GetType()) as T;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_Keep;
        internal bool m_Prefab;
        Transform m_Transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>
        /// Made at run time it is a root of the scene; made while a prefab loads it is not in any
        /// scene and gets no lifecycle calls.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Prefab = Engine.s_Loading > 0;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!m_Prefab) Engine.s_Roots.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform => m_Transform;

        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed) return false;
                return m_Transform.m_Parent == null ? !m_Prefab : m_Transform.m_Parent.m_GameObject.activeInHierarchy;
            }
        }

        internal void MarkScene(bool prefab)
        {
            m_Prefab = prefab;
            foreach (Transform t in m_Transform.m_Children) t.m_GameObject.MarkScene(prefab);
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the plain Transform's place.
                t.m_Parent = m_Transform.m_Parent;
                t.m_Children = m_Transform.m_Children;
                t.localPosition = m_Transform.localPosition;
                t.localScale = m_Transform.localScale;
                foreach (Transform child in t.m_Children) child.m_Parent = t;
                if (t.m_Parent != null) t.m_Parent.m_Children[t.m_Parent.m_Children.IndexOf(m_Transform)] = t;
                m_Components[0] = t;
                m_Transform = t;
                return t;
            }
            m_Components.Add(c);
            if (activeInHierarchy)
            {
                c.m_Awoken = true;
                Engine.Call(c, "Awake");
                if (c is Behaviour b && b.enabled) Engine.Enable(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too; Unity's default GetComponentInChildren returns a
            // component only from an active object.
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform t in m_Transform.m_Children)
            {
                found = t.m_GameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// Calls the named method on every component that has it; this is how physics contacts
        /// (OnCollisionEnter2D, OnTriggerEnter2D) reach the scripts.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in m_Components.ToArray())
            {
                // Only methods with exactly one parameter are called, on inactive objects as well,
                // and a name no component has passes silently; Unity also calls a method with no
                // parameter, skips inactive objects and by default logs an error when nothing
                // receives the message.
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName, 1);
                if (m != null) Engine.Invoke(m, c, value);
            }
        }

        /// <summary>
        /// Finds an active object of the scene by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.s_Roots.ToArray())
            {
                // Names are matched whole; Unity treats a name containing '/' as a path through
                // the hierarchy, which this stub does not.
                GameObject found = Engine.Find(go, name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;

        /// <summary>
        /// Read on a destroyed component these throw, as in Unity.
        /// </summary>
        public GameObject gameObject => m_Destroyed ? throw new MissingReferenceException("The " + GetType().Name + " has been destroyed") : m_GameObject;

        public Transform transform => gameObject.transform;

        public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }

        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public void SendMessage(string methodName, object value)
        {
            m_GameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Live;
        internal bool m_Started;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                m_Enabled = value;
                if (m_GameObject == null || !m_Awoken) return;
                if (value) Engine.Enable(this);
                else Engine.Disable(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine up to its first yield at once; it goes on each frame while the object
        /// stays active.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // There is no check that the object is active: the routine starts and keeps running,
            // where Unity refuses a coroutine on an inactive object and logs an error.
            Coroutine co = new Coroutine(this, routine);
            Engine.s_Coroutines.Add(co);
            co.MoveNext();
            return co;
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSecondsRealtime(float time)
        {
            m_Seconds = time;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        IEnumerator m_Routine;
        float m_Wait;
        bool m_Realtime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }

        internal void Tick()
        {
            if (!Engine.s_Coroutines.Contains(this)) return;
            m_Wait -= m_Realtime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (m_Wait > 0) return;
            MoveNext();
        }

        /// <summary>
        /// WaitForSeconds counts scaled time, WaitForSecondsRealtime unscaled time; anything else
        /// waits one frame.
        /// </summary>
        internal void MoveNext()
        {
            if (!m_Routine.MoveNext())
            {
                Engine.s_Coroutines.Remove(this);
                return;
            }
            object current = m_Routine.Current;
            m_Wait = 0;
            m_Realtime = current is WaitForSecondsRealtime;
            // A yielded Coroutine or nested IEnumerator only waits one frame here; Unity waits
            // until that routine finishes.
            if (current is WaitForSeconds w) m_Wait = w.m_Seconds;
            if (current is WaitForSecondsRealtime r) m_Wait = r.m_Seconds;
        }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent => m_Parent;

        public int childCount => m_Children.Count;

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        /// <summary>
        /// A child by a path of names such as "Menu/Tab"; null if there is none.
        /// </summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.m_Children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 position
        {
            get => m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
            set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            // No rotation exists here: each level scales the point and adds its local position, so
            // a parent at (10,0,0) with scale 2 puts a child at (1,1,0) at (12,2,0); Unity also
            // rotates by each parent's rotation.
            Vector3 local = localPosition + Vector3.Scale(localScale, p);
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = (m_Parent == null ? p : m_Parent.InverseTransformPoint(p)) - localPosition;
            return new Vector3(Div(local.x, localScale.x), Div(local.y, localScale.y), Div(local.z, localScale.z));
        }

        static float Div(float a, float b)
        {
            return b == 0 ? 0 : a / b;
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool was = m_GameObject.activeInHierarchy;
            Vector3 world = position;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                Engine.LayoutChanged(m_Parent);
            }
            else
            {
                Engine.s_Roots.Remove(m_GameObject);
            }
            m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
            else if (!m_GameObject.m_Prefab)
            {
                Engine.s_Roots.Add(m_GameObject);
            }
            if (worldPositionStays) position = world;
            if (parent != null) Engine.LayoutChanged(parent);
            if (!was && m_GameObject.activeInHierarchy) Engine.Activate(m_GameObject);
            else if (was && !m_GameObject.activeInHierarchy) Engine.Deactivate(m_GameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
