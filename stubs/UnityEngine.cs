// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform, coroutines). Not Unity: a plain in-memory version of the members the
// game's scripts call, run by the Engine host class below. Nothing is rendered.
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
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool IsDestroyed { get { return destroyed; } }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.IsDestroyed;
        }

        public static void Destroy(Object obj)
        {
            Engine.DestroyLater(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.DestroyLater(obj, t);
        }

        /// <summary>
        /// Only a GameObject original works in this stub: a component original leaves source null
        /// and throws, whereas Unity clones the component's object and returns the copied
        /// component. Child objects are not copied here either, unlike Unity, which copies the
        /// whole hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.destroyed = false;
                MonoBehaviour mb = clone as MonoBehaviour;
                if (mb != null) { mb.awoken = false; mb.started = false; }
                copy.components.Add(clone);
            }
            if (!Engine.building && copy.activeInHierarchy) Engine.Wake(copy);
            return copy as T;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            SetActive(value, false);
        }

        public void SetActiveRecursively(bool state)
        {
            SetActive(state, true);
        }

        void SetActive(bool value, bool recursive)
        {
            List<GameObject> tree = Subtree();
            HashSet<GameObject> wasActive = new HashSet<GameObject>(tree.Where(g => g.activeInHierarchy));
            if (recursive) foreach (GameObject g in tree) g.active = value;
            else active = value;
            Engine.HierarchyChanged(tree, wasActive);
        }

        internal List<GameObject> Subtree()
        {
            List<GameObject> list = new List<GameObject> { this };
            foreach (Transform child in transform.children) list.AddRange(child.gameObject.Subtree());
            return list;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T && !c.destroyed) return (T)(object)c;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => c is T && !c.destroyed).Select(c => (T)(object)c).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && activeInHierarchy && c is MonoBehaviour) Engine.Wake((MonoBehaviour)(object)c);
            return c;
        }

        /// <summary>Calls the method, private or public, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = Engine.FindMethod(mb.GetType(), methodName);
                if (m == null) continue;
                received = true;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    Type type = ps[0].ParameterType;
                    args = new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
                }
                try { m.Invoke(mb, args); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // Matches whole names only in this stub; Unity's Find also accepts a path such as
            // "Parent/Child".
            return Engine.FindObject(g => g.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that no object carries gives null in this stub, whereas Unity throws for a tag
            // that is not defined in the project.
            return Engine.FindObject(g => g.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool IsDestroyed { get { return destroyed || gameObject.destroyed; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
        internal int startFrame;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>A hierarchy link only: positions stay world positions.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    /// <summary>
    /// The host's side of the stand-in engine: the build's scenes, loading, frames and input. Used
    /// by the example and the tests only.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int pendingLoad = -1;
        static int frame;
        internal static bool building;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        /// <summary>Forgets every scene, object, preference and setting, as a fresh start.</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); destroys.Clear(); scenes.Clear();
            pendingLoad = -1; quit = false;
            Time.timeScale = 1f; Time.deltaTime = 0f;
            Input.held.Clear(); Input.pressed.Clear();
            PlayerPrefs.DeleteAll();
            Advertisements.Advertisement.isInitialized = false;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
        }

        public static void AddScene(int index, string name, Action build)
        {
            scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        internal static int SceneIndex(string name)
        {
            foreach (var s in scenes) if (s.Value.Key == name) return s.Key;
            Debug.LogError("Scene '" + name + "' is not in the build");
            return -1;
        }

        internal static void RequestLoad(int index)
        {
            if (scenes.ContainsKey(index)) pendingLoad = index;
        }

        /// <summary>Clears the scene's objects, builds the scene and wakes what is active.</summary>
        public static void Load(int index)
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); coroutines.Clear(); destroys.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].Key;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            foreach (GameObject g in objects.ToArray()) if (g.activeInHierarchy) WakeObject(g);
        }

        public static void Load(string name)
        {
            Load(SceneIndex(name));
        }

        /// <summary>Marks a prefab: kept out of the scene, copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        public static void Hold(KeyCode key, bool down)
        {
            if (down) Input.held.Add(key); else Input.held.Remove(key);
        }

        public static void Press(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        /// <summary>Runs frames of the given length for that much time.</summary>
        public static void Run(float seconds, float step = 1f / 30f)
        {
            for (int n = (int)Math.Round(seconds / step); n > 0 && !quit; n--) Frame(step);
        }

        /// <summary>One frame: Start, Update, coroutines, LateUpdate, OnGUI, then destroys and a load.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            GameObject[] snapshot = objects.ToArray();
            foreach (MonoBehaviour mb in Behaviours(snapshot))
            {
                if (mb.started || !Live(mb)) continue;
                mb.started = true;
                Call(mb, "Start");
            }
            foreach (MonoBehaviour mb in Behaviours(snapshot)) if (mb.started && Live(mb)) Call(mb, "Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.startFrame == frame || !coroutines.Contains(c)) continue;
                c.wait -= Time.deltaTime;
                if (c.wait <= 1e-4f) Step(c);
            }
            foreach (MonoBehaviour mb in Behaviours(snapshot)) if (mb.started && Live(mb)) Call(mb, "LateUpdate");
            GUI.lastRect = null;
            GUI.lastTexture = null;
            foreach (MonoBehaviour mb in Behaviours(snapshot)) if (mb.started && Live(mb)) Call(mb, "OnGUI");
            for (int i = destroys.Count - 1; i >= 0; i--)
            {
                float left = destroys[i].Value - Time.deltaTime;
                Object target = destroys[i].Key;
                if (left > 1e-4f) destroys[i] = new KeyValuePair<Object, float>(target, left);
                else { destroys.RemoveAt(i); DestroyNow(target); }
            }
            Input.pressed.Clear();
            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                Load(index);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject[] snapshot)
        {
            foreach (GameObject g in snapshot)
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray()) yield return mb;
        }

        static bool Live(MonoBehaviour mb)
        {
            return mb && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static GameObject FindObject(Func<GameObject, bool> match)
        {
            for (int i = objects.Count - 1; i >= 0; i--)
                if (objects[i].activeInHierarchy && match(objects[i])) return objects[i];
            return null;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            methods[key] = found;
            return found;
        }

        /// <summary>An engine call: a script's exception is logged and the frame goes on, as in Unity.</summary>
        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return;
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        internal static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Wake(GameObject go)
        {
            foreach (GameObject g in go.Subtree()) if (g.activeInHierarchy) WakeObject(g);
        }

        static void WakeObject(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (Live(mb)) Call(mb, "OnEnable");
        }

        internal static void HierarchyChanged(List<GameObject> tree, HashSet<GameObject> wasActive)
        {
            foreach (GameObject g in tree)
            {
                if (g.activeInHierarchy && !wasActive.Contains(g))
                {
                    if (!building) WakeObject(g);
                }
                else if (!g.activeInHierarchy && wasActive.Contains(g))
                {
                    // This stub stops the coroutines but never calls OnDisable, unlike Unity,
                    // which calls it when an object leaves the active hierarchy.
                    coroutines.RemoveAll(c => c.owner.gameObject == g);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, startFrame = frame };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            WaitForSeconds w = c.routine.Current as WaitForSeconds;
            // Anything other than WaitForSeconds resumes the next frame in this stub, including a
            // yielded Coroutine, which Unity waits on until it finishes.
            c.wait = w != null ? w.seconds : 0f;
        }

        internal static void DestroyLater(Object obj, float seconds)
        {
            if (obj) destroys.Add(new KeyValuePair<Object, float>(obj, seconds));
        }

        static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = obj as Component;
                if (c != null) c.gameObject.components.Remove(c);
                obj.destroyed = true;
                coroutines.RemoveAll(co => co.owner == obj);
                return;
            }
            // No OnDestroy or OnDisable is called in this stub, unlike Unity, which calls both on
            // the scripts of a destroyed object.
            foreach (GameObject g in go.Subtree())
            {
                g.destroyed = true;
                objects.Remove(g);
                coroutines.RemoveAll(co => co.owner.gameObject == g);
            }
            if (go.transform.parent != null) go.transform.parent = null;
        }
    }
}
