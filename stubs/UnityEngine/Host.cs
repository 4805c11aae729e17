// Stand-in for the Unity engine (UnityEngine): the host side, which plays the Unity player's part
// (scenes registered in code, frames, time), and the engine's static services.
// Unity does not run here; this plain replacement keeps only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        public static int screenWidth = 1280;
        public static int quitCalls;
        public static int vibrateCalls;
        // Exceptions thrown by scripts during frames, logged as Unity logs them.
        public static List<Exception> errors = new List<Exception>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static double time;
        internal static float deltaTime, unscaledDeltaTime, timeScale = 1;
        internal static int frameCount;
        internal static string loadedLevelName = "";

        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
        static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        static int building;
        static string pendingScene;
        static AsyncOperation pendingAsync;

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string name;
            public double at;
            public float rate;
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            axes.Clear();
            resources.Clear();
            scenes.Clear();
            destroys.Clear();
            awakeQueue.Clear();
            touching.Clear();
            errors.Clear();
            building = 0;
            pendingScene = null;
            pendingAsync = null;
            time = 0;
            deltaTime = unscaledDeltaTime = 0;
            timeScale = 1;
            frameCount = 0;
            loadedLevelName = "";
            screenWidth = 1280;
            quitCalls = vibrateCalls = 0;
            PlayerPrefs.prefs.Clear();
            DG.Tweening.DOTween.Clear();
            MasterAudio.Clear();
            NotificationCenter.Clear();
            CnControls.CnInputManager.axes.Clear();
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.axes.Clear();
            TrimcoSDK.Instance().purchaseCount = 0;
            GoogleAnalyticsV4.instance.events.Clear();
            MoreGameButton.openCount = 0;
        }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        // Objects made inside a build get their Awake after the whole build, before any Start.
        public static void Build(Action build)
        {
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            if (building > 0) return;
            MonoBehaviour[] queued = awakeQueue.ToArray();
            awakeQueue.Clear();
            foreach (MonoBehaviour mb in queued) TryAwake(mb);
        }

        // An asset: never awake or updated, not found, only copied by Instantiate.
        public static GameObject AsPrefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        public static void AddResource(string name, Object asset)
        {
            GameObject go = asset as GameObject;
            if (go != null) AsPrefab(go).kept = true;
            resources[name] = asset;
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static void Run(float seconds)
        {
            // Time moves in fixed frames of 1/30 s here, so Run(2) steps 60 frames; in Unity a
            // frame's length follows the real frame rate.
            int frames = (int)Math.Round(seconds * 30);
            for (int i = 0; i < frames; i++) Frame();
        }

        // One frame: triggers, Start and Update, invokes and coroutines, tweens, destroys, scene load.
        public static void Frame(float dt = 1 / 30f)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;

            // Bodies here only move by velocity times the scaled frame time, once per frame. Unity
            // steps a Rigidbody at a fixed physics rate with gravity, drag and collisions, and
            // this loop applies none of them.
            foreach (Rigidbody body in SceneComponents<Rigidbody>())
            {
                body.transform.position += body.velocity * deltaTime;
            }
            Physics.UpdateTriggers(touching);

            foreach (MonoBehaviour mb in SceneComponents<MonoBehaviour>())
            {
                if (mb.started || !mb.awoken || !mb.enabled || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                Guard(() =>
                {
                    IEnumerator routine = Call(mb, "Start") as IEnumerator;
                    if (routine != null) StartCoroutine(mb, routine);
                });
            }
            foreach (MonoBehaviour mb in SceneComponents<MonoBehaviour>())
            {
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Guard(() => Call(mb, "Update"));
            }

            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.owner == null)
                {
                    invokes.Remove(inv);
                    continue;
                }
                if (inv.at > time + 1e-4) continue;
                if (inv.rate > 0) inv.at += inv.rate;
                else invokes.Remove(inv);
                Guard(() => Call(inv.owner, inv.name));
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(co);
                    continue;
                }
                if (co.lastFrame < frameCount && Ready(co)) Step(co);
            }

            Guard(() => DG.Tweening.DOTween.ManualUpdate(deltaTime, unscaledDeltaTime));

            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (d.Value > time + 1e-4) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }

            if (pendingAsync != null)
            {
                AsyncOperation op = pendingAsync;
                // Progress here is scripted, not real loading. It is 0.45 after the first frame
                // and 0.9 after the second. If activation is allowed, the scene loads in that
                // second frame, and then progress becomes 1 and isDone becomes true.
                op.progress = Math.Min(0.9f, op.progress + 0.45f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    pendingAsync = null;
                    LoadScene(op.sceneName);
                    op.progress = 1;
                    op.isDone = true;
                }
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        internal static void RequestLoad(string name) { pendingScene = name; }

        internal static AsyncOperation RequestLoadAsync(string name)
        {
            pendingAsync = new AsyncOperation();
            pendingAsync.sceneName = name;
            pendingAsync.allowSceneActivation = true;
            return pendingAsync;
        }

        // Everything not kept is destroyed, then the scene's builder runs (an unknown name gives an
        // empty scene).
        static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.kept && go.transform.parent == null) DestroyNow(go);
            }
            loadedLevelName = name;
            Action build;
            // A name with no registered builder still clears the scene and is reported as loaded
            // here, whereas Unity logs an error and keeps the current scene. The "Scene loaded"
            // log line below comes from this stub, not from Unity.
            if (scenes.TryGetValue(name, out build)) Build(build);
            Debug.Log("Scene loaded: " + name);
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(go => !go.isPrefab && !go.destroyed).ToArray();
        }

        internal static List<T> SceneComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in SceneObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is T) found.Add((T)c);
                }
            }
            return found;
        }

        internal static void Added(MonoBehaviour mb)
        {
            if (building > 0) awakeQueue.Add(mb);
            else TryAwake(mb);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building > 0) return;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>()) TryAwake(mb);
        }

        static void TryAwake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed || mb.gameObject.isPrefab || !mb.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            // Awake runs outside Guard, so an exception thrown in it reaches the caller, such as
            // Build or Instantiate. Unity logs such an exception and carries on.
            Call(mb, "Awake");
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                DestroyComponent(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            go.transform.Detach();
            go.destroyed = true;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.awoken) Guard(() => Call(mb, "OnDestroy"));
            c.destroyed = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
        {
            Invocation inv = new Invocation();
            inv.owner = owner;
            inv.name = name;
            inv.at = time + delay;
            inv.rate = rate;
            invokes.Add(inv);
        }

        // Runs to the first yield at once.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine();
            co.owner = owner;
            co.routine = routine;
            coroutines.Add(co);
            Step(co);
            return co;
        }

        /// <summary>
        /// Only WaitForSeconds and AsyncOperation hold a coroutine back here. Any other yielded
        /// value resumes it on the next frame, including a nested IEnumerator or Coroutine, whereas
        /// Unity waits for the nested routine to finish.
        /// </summary>
        static bool Ready(Coroutine co)
        {
            if (co.wait is WaitForSeconds) return time + 1e-4 >= co.waitUntil;
            if (co.wait is AsyncOperation) return ((AsyncOperation)co.wait).isDone;
            return true;
        }

        static void Step(Coroutine co)
        {
            co.lastFrame = frameCount;
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            if (!more)
            {
                coroutines.Remove(co);
                return;
            }
            co.wait = co.routine.Current;
            if (co.wait is WaitForSeconds) co.waitUntil = time + ((WaitForSeconds)co.wait).seconds;
        }

        // Unity logs a script's exception and goes on with the frame.
        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                errors.Add(e);
                Debug.LogError(e.ToString());
            }
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo[] found;
            if (methods.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = m.GetParameters().Length;
                    if (m.Name == name && count <= 1 && !list.Any(o => o.GetParameters().Length == count)) list.Add(m);
                }
            }
            found = list.ToArray();
            methods[key] = found;
            return found;
        }

        // Calls a method by name with or without its one argument; returns what it returns.
        internal static object Call(MonoBehaviour mb, string name, object value = null, bool hasValue = false)
        {
            MethodInfo[] found = Methods(mb.GetType(), name);
            MethodInfo withArg = found.FirstOrDefault(m => m.GetParameters().Length == 1);
            MethodInfo noArg = found.FirstOrDefault(m => m.GetParameters().Length == 0);
            object[] args = null;
            MethodInfo method = noArg;
            if (withArg != null && (noArg == null || (hasValue && value != null && withArg.GetParameters()[0].ParameterType.IsInstanceOfType(value))))
            {
                method = withArg;
                Type p = withArg.GetParameters()[0].ParameterType;
                args = new object[] { value ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                return null;
            }
        }

        internal static bool Has(MonoBehaviour mb, string name) { return Methods(mb.GetType(), name).Length > 0; }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (!Has(mb, name)) continue;
                received = true;
                Call(mb, name, value, hasValue);
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void Trigger(Collider self, string message, Collider other)
        {
            foreach (MonoBehaviour mb in self.gameObject.GetComponents<MonoBehaviour>())
            {
                if (Has(mb, message)) Guard(() => Call(mb, message, other, true));
            }
        }

        // A public List, array, string or serializable class field left null starts empty, as
        // Unity's serializer gives it.
        internal static void FillEmptyFields(object target)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (!typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) f.SetValue(target, Activator.CreateInstance(t));
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (Serializable(f.FieldType)) yield return f;
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.GetCustomAttribute<SerializableAttribute>() != null;
        }

        // Copies the whole hierarchy with every serialized field; references that lead inside the
        // copied hierarchy point at the copies.
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            clone.transform.position = position ?? source.transform.position;
            clone.transform.rotation = rotation ?? source.transform.rotation;
            foreach (MonoBehaviour mb in clone.GetComponentsInChildren<MonoBehaviour>(true)) Added(mb);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(source.GetType())) f.SetValue(target, CopyValue(f.GetValue(source), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            Object obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : value;
            }
            if (value is Array)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(value.GetType().GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++) copy.SetValue(CopyValue(source.GetValue(i), map), i);
                return copy;
            }
            if (value is IList)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map));
                return copy;
            }
            object clone = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, clone, map);
            return clone;
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Host.deltaTime; } }
        public static float unscaledDeltaTime { get { return Host.unscaledDeltaTime; } }
        public static float time { get { return (float)Host.time; } }
        public static float timeScale { get { return Host.timeScale; } set { Host.timeScale = value; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Host.loadedLevelName; } }

        // Loads at the end of the frame.
        public static void LoadLevel(string name) { Host.RequestLoad(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Host.RequestLoadAsync(name); }
        /// <summary>
        /// Here this only adds to quitCalls. Unity closes the player, and ignores the call in the
        /// editor.
        /// </summary>
        public static void Quit() { Host.quitCalls++; }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a settable field, 1280 unless changed, not the width of a real screen.
        /// </summary>
        public static int width { get { return Host.screenWidth; } }
    }

    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            float v;
            // An axis that was never set gives 0 here. Unity throws an ArgumentException for an
            // axis that is not defined in its input settings.
            return Host.axes.TryGetValue(axisName, out v) ? v : 0;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Object asset;
            return Host.resources.TryGetValue(path, out asset) ? asset : null;
        }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class Handheld
    {
        /// <summary>
        /// This only adds to vibrateCalls; no device vibrates.
        /// </summary>
        public static void Vibrate() { Host.vibrateCalls++; }
    }
}
