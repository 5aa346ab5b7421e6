// Stand-in for the game engine (UnityEngine), not the engine itself: the frame loop that the start
// and the tests drive. It keeps the scene's objects, sends the messages (Awake, Start, Update, ...)
// by name, runs Invoke and coroutines, destroys objects and loads the scenes the start registered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame lasts a fixed 1/30 s here, unlike the engine, where a frame's length varies
        /// with the device's load; Run(1f), for example, steps exactly 30 frames.
        /// </summary>
        public const float FrameLength = 1f / 30f;

        class Invocation { public MonoBehaviour target; public string method; public float time, repeat; }
        class Routine { public MonoBehaviour owner; public IEnumerator routine; }

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly List<Object> s_ToDestroy = new List<Object>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> s_Scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static object s_PendingLevel;
        static bool s_Building;

        public static bool QuitRequested { get; internal set; }
        public static string LoadedLevelName { get; private set; }

        // Forgets every object, scene, pending call and setting: each test starts from here.
        public static void Reset()
        {
            DestroyAll();
            s_Scenes.Clear();
            s_PendingLevel = null;
            QuitRequested = false;
            LoadedLevelName = null;
            Application.loadedLevel = 0;
            Time.Reset();
            Input.Feed(Vector3.zero, false);
            Input.EndFrame();
            PlayerPrefs.Open(null);
            AudioListener.volume = 1f;
            Random.InitState(0);
        }

        public static void RegisterScene(int index, string name, Action build)
        {
            s_Scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        // A prefab is kept out of the scene: it gets no messages and Find does not see it.
        public static void MakePrefab(GameObject go) { go.m_Prefab = true; }

        // Runs one frame: Start for new behaviours, physics, Update, Invoke, coroutines, then the
        // destroys and the scene load asked for during the frame.
        public static void Step()
        {
            Time.Advance();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.m_Started && b.enabled && IsLive(b)) { b.m_Started = true; Call(b, "Start", new object[0]); }
            // Physics steps once a frame by the frame's length, whereas the engine runs its
            // physics at its own fixed timestep, which can mean no step or several in one frame.
            Physics.Simulate(Time.deltaTime);
            foreach (MonoBehaviour b in Behaviours())
                if (b.m_Started && b.enabled && IsLive(b)) Call(b, "Update", new object[0]);
            RunInvokes();
            RunRoutines();
            Input.EndFrame();
            Flush();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameLength); i > 0 && !QuitRequested; i--) Step();
        }

        // The app goes to the background and comes back.
        public static void Background()
        {
            foreach (bool paused in new[] { true, false })
                foreach (MonoBehaviour b in Behaviours())
                    if (IsLive(b)) Call(b, "OnApplicationPause", new object[] { paused });
        }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static void Added(Component component)
        {
            GameObject go = component.gameObject;
            if (component is MonoBehaviour b && !s_Building && !go.IsPrefab && go.activeInHierarchy) Awake(b);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (s_Building || go.IsPrefab || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour b) Awake(b);
            foreach (Transform child in go.transform.m_Children.ToArray()) AwakeTree(child.gameObject);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.m_Awoken) return;
            b.m_Awoken = true;
            Call(b, "Awake", new object[0]);
        }

        static bool IsLive(Component c)
        {
            return !c.m_Destroyed && !c.gameObject.m_Destroyed && !c.gameObject.IsPrefab && c.gameObject.activeInHierarchy;
        }

        static MonoBehaviour[] Behaviours() { return Live<MonoBehaviour>().Where(b => b.m_Awoken).ToArray(); }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            return s_Objects.ToArray().SelectMany(go => go.m_Components.OfType<T>()).Where(IsLive);
        }

        // Messages are found by name on the most derived class that declares one, private ones
        // included; an exception is printed and the frame goes on, as in the engine.
        internal static object Call(MonoBehaviour b, string name, object[] args)
        {
            MethodInfo method = FindMethod(b.GetType(), name, args.Length);
            if (method == null) return null;
            try { return method.Invoke(b, args); }
            catch (TargetInvocationException e) { Console.WriteLine("Exception in " + b.GetType().Name + "." + name + ": " + e.InnerException); }
            return null;
        }

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            string key = type.FullName + "." + name + "/" + argc;
            if (!s_Methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
                s_Methods[key] = found;
            }
            return found;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            s_Invokes.Add(new Invocation { target = target, method = method, time = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target) { s_Invokes.RemoveAll(i => ReferenceEquals(i.target, target)); }

        static void RunInvokes()
        {
            foreach (Invocation i in s_Invokes.OrderBy(i => i.time).ToArray())
            {
                if (!s_Invokes.Contains(i) || i.time > Time.time) continue;
                if (i.repeat > 0f) i.time += i.repeat; else s_Invokes.Remove(i);
                if (i.target.m_Destroyed || i.target.gameObject.m_Destroyed) { s_Invokes.Remove(i); continue; }
                if (FindMethod(i.target.GetType(), i.method, 0) == null)
                    Console.WriteLine("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else
                    Call(i.target, i.method, new object[0]);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, routine = routine };
            if (Advance(r)) s_Routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            try { return r.routine.MoveNext(); }
            catch (Exception e) { Console.WriteLine("Exception in coroutine of " + r.owner.GetType().Name + ": " + e); return false; }
        }

        // "yield return null" waits a frame; "yield return www" waits for the download.
        static void RunRoutines()
        {
            foreach (Routine r in s_Routines.ToArray())
            {
                if (!IsLive(r.owner)) { s_Routines.Remove(r); continue; }
                // Any yielded value other than an unfinished WWW resumes next frame here, so a
                // WaitForSeconds, for one, is not waited out as the engine would wait it out.
                if (r.routine.Current is WWW www && !www.isDone) continue;
                if (!Advance(r)) s_Routines.Remove(r);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (!Object.IsNull(obj)) s_ToDestroy.Add(obj);
        }

        static void Flush()
        {
            foreach (Object obj in s_ToDestroy.ToArray())
            {
                if (obj is GameObject go) DestroyTree(go);
                else if (obj is Component c) { c.m_Destroyed = true; c.gameObject.m_Components.Remove(c); }
            }
            s_ToDestroy.Clear();
            if (s_PendingLevel != null) LoadPending();
        }

        static void DestroyTree(GameObject go)
        {
            if (go.transform.parent != null) go.transform.parent = null;
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        static void DestroyAll()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
            }
            s_Objects.Clear(); s_Invokes.Clear(); s_Routines.Clear(); s_ToDestroy.Clear();
            Physics.Reset();
            RenderSettings.ambientLight = Color.white;
        }

        internal static void RequestLevel(object level) { s_PendingLevel = level; }

        // Loads a registered scene at once; the start and the tests begin with this.
        public static void LoadLevel(object level)
        {
            s_PendingLevel = level;
            LoadPending();
        }

        static void LoadPending()
        {
            object level = s_PendingLevel;
            s_PendingLevel = null;
            KeyValuePair<int, KeyValuePair<string, Action>> scene = s_Scenes.FirstOrDefault(s => level.Equals(s.Key) || level.Equals(s.Value.Key));
            if (scene.Value.Value == null)
            {
                Console.WriteLine("Scene '" + level + "' couldn't be loaded because it has not been registered.");
                return;
            }
            // Every object is dropped here with all Invokes and coroutines, while the engine keeps
            // objects marked DontDestroyOnLoad across a load.
            DestroyAll();
            Application.loadedLevel = scene.Key;
            LoadedLevelName = scene.Value.Key;
            Console.WriteLine("scene: " + scene.Key + " " + LoadedLevelName);
            s_Building = true;
            try { scene.Value.Value(); }
            finally { s_Building = false; }
            foreach (GameObject go in s_Objects.ToArray())
                if (go.transform.parent == null) AwakeTree(go);
        }

        // Copies the whole hierarchy and each component's fields; a reference into the copied
        // hierarchy points to its copy. The copy is named NAME(Clone) and wakes at once.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool building = s_Building;
            s_Building = true;
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            s_Building = building;
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            AwakeTree(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.m_ActiveSelf = source.m_ActiveSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.m_Components)
                if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.m_Children)
                CloneTree(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Every instance field down to Component is copied, private ones included unless
            // NonSerialized, whereas the engine copies only the fields it serializes and leaves
            // other private fields at their defaults; a List of objects is shared by reference
            // here, not remapped to the copies as the engine does.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++) result.SetValue(Remap(result.GetValue(i), map), i);
                return result;
            }
            return value;
        }

        // "/A/B" starts at a root; "A/B" matches the end of an object's path; only active objects.
        internal static GameObject Find(string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in s_Objects)
            {
                if (go.IsPrefab || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
                if (i < 0 && (!rooted || t == null)) return go;
            }
            return null;
        }

        internal static GameObject[] FindWithTag(string tag)
        {
            return s_Objects.Where(go => go.tag == tag && !go.IsPrefab && go.activeInHierarchy).ToArray();
        }

        internal static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Live<Component>().Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }
}
