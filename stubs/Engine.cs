// 替身（stand-in）：Unity 引擎的播放循环与服务（Time、Input、Application、Debug、PlayerPrefs、Resources、
// SceneManager）。Engine 是替身自己的类：宿主程序用它放资源、建场景、输入、报告接触和推进帧。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// 宿主的接口：替 Unity 播放器推进帧
    /// </summary>
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public System.Collections.IEnumerator routine;
            public float due;
            public float rate;
            public int frame;
        }

        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<int> mouseButtons = new HashSet<int>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
        private static Func<int, string> sceneName;
        private static Action<int> buildScene;
        private static int pendingScene = -1;
        private static int frameCount;
        private static bool loading;
        internal static Scene activeScene;

        /// <summary>
        /// Application.Quit 之后为真，宿主就此停下
        /// </summary>
        public static bool QuitRequested { get; internal set; }

        public static bool Mobile { get; set; }

        /// <summary>
        /// 当前场景的根对象
        /// </summary>
        public static GameObject[] Roots => sceneObjects.Where(go => go.transform.parent is null).ToArray();

        /// <summary>
        /// 从头开始：清空场景、资源、时间、输入与读入的 PlayerPrefs，场景 0 在下一帧载入
        /// </summary>
        public static void Boot(Func<int, string> names, Action<int> builder)
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                DestroyNow(go);
            }
            sceneObjects.Clear();
            destroyQueue.Clear();
            timers.Clear();
            keys.Clear();
            mouseButtons.Clear();
            Resources.assets.Clear();
            Shader.keywords.Clear();
            Advertisements.Advertisement.Reset();
            PlayerPrefs.values = null;
            Time.time = 0f;
            Time.timeScale = 1f;
            QuitRequested = false;
            Mobile = false;
            sceneName = names;
            buildScene = builder;
            pendingScene = 0;
        }

        /// <summary>
        /// 资源的替身：不在任何场景里的预设体
        /// </summary>
        public static GameObject NewPrefab(string name)
        {
            return new GameObject(name, true);
        }

        public static void AddAsset(string path, Object asset)
        {
            Resources.assets[path] = asset;
        }

        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        public static void PressMouse(int button)
        {
            mouseButtons.Add(button);
        }

        /// <summary>
        /// 点击只到达激活且可交互的按钮
        /// </summary>
        public static bool Click(Button button)
        {
            if (!button.gameObject.activeInHierarchy || !button.interactable)
            {
                return false;
            }
            button.onClick.Invoke();
            return true;
        }

        /// <summary>
        /// 两个对象相碰：有一方是触发器时发 OnTriggerEnter2D，否则发 OnCollisionEnter2D
        /// </summary>
        public static bool Touch(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (ca is null || cb is null || !a.activeInHierarchy || !b.activeInHierarchy)
            {
                return false;
            }
            bool trigger = ca.isTrigger || cb.isTrigger;
            Contact(a, cb, trigger);
            Contact(b, ca, trigger);
            return true;
        }

        private static void Contact(GameObject go, Collider2D other, bool trigger)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (trigger)
                {
                    Send(mb, "OnTriggerEnter2D", other);
                }
                else
                {
                    Send(mb, "OnCollisionEnter2D", new Collision2D(other.gameObject));
                }
            }
        }

        /// <summary>
        /// 一帧：时间、载入场景、Start、物理、Update、Invoke 与协程、LateUpdate、销毁、清空输入
        /// </summary>
        public static void Step(float delta)
        {
            frameCount++;
            Time.deltaTime = delta * Time.timeScale;
            // Unlike Unity, which averages recent frame times, this stub sets smoothDeltaTime to
            // the current scaled deltaTime with no smoothing.
            Time.smoothDeltaTime = Time.deltaTime;
            Time.time += Time.deltaTime;
            if (pendingScene >= 0)
            {
                LoadPending();
            }
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            // Unlike Unity, which moves bodies in fixed-timestep physics steps and sends
            // FixedUpdate, this stub moves each active Rigidbody2D once per frame by the scaled
            // frame delta, before Update, and sends no FixedUpdate.
            foreach (GameObject go in sceneObjects.ToArray())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (!(body is null) && go.activeInHierarchy)
                {
                    body.Step(Time.deltaTime);
                }
            }
            SendAll("Update");
            RunTimers();
            SendAll("LateUpdate");
            foreach (Object obj in destroyQueue.ToArray())
            {
                DestroyNow(obj);
            }
            destroyQueue.Clear();
            keys.Clear();
            mouseButtons.Clear();
        }

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started && Runs(mb))
                {
                    Send(mb, message);
                }
            }
        }

        private static MonoBehaviour[] Behaviours()
        {
            return sceneObjects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        private static bool Runs(MonoBehaviour mb)
        {
            return !mb.IsDestroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        private static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (t.routine != null)
                {
                    if (t.frame < frameCount && Time.time >= t.due && timers.Contains(t))
                    {
                        StepCoroutine(t);
                    }
                    continue;
                }
                while (Time.time >= t.due && timers.Contains(t) && !t.owner.IsDestroyed)
                {
                    if (t.rate < 0)
                    {
                        timers.Remove(t);
                    }
                    t.due += t.rate;
                    Send(t.owner, t.method);
                }
            }
        }

        internal static void StepCoroutine(Timer co)
        {
            co.frame = frameCount;
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                timers.Remove(co);
            }
            else if (co.routine.Current is WaitForSeconds wait)
            {
                co.due = Time.time + wait.seconds;
            }
        }

        private static void LoadPending()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject go in Roots)
            {
                if (!go.kept)
                {
                    DestroyNow(go);
                }
            }
            activeScene = new Scene(index, sceneName(index));
            loading = true;
            try
            {
                buildScene(index);
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in Roots)
            {
                Activate(go);
            }
        }

        internal static void LoadScene(int index)
        {
            pendingScene = index;
        }

        /// <summary>
        /// 对象在层级中被激活：未唤醒的脚本收到 Awake，启用的收到 OnEnable
        /// </summary>
        internal static void Activate(GameObject go)
        {
            if (loading || go.isPrefab || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                Wake(mb);
            }
            foreach (Transform child in go.transform)
            {
                Activate(child.gameObject);
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (loading || mb.gameObject.isPrefab || mb.IsDestroyed || !mb.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.enableSent && mb.gameObject.activeInHierarchy)
            {
                mb.enableSent = true;
                Send(mb, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject go)
        {
            // 协程随对象失活而结束
            timers.RemoveAll(t => t.routine != null && t.owner.gameObject == (object)go);
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                Disable(mb);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (mb.enableSent)
            {
                mb.enableSent = false;
                Send(mb, "OnDisable");
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    SendDestroy(mb);
                    timers.RemoveAll(t => t.owner == (object)mb);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            if (go.destroyed)
            {
                return;
            }
            if (go.activeInHierarchy)
            {
                Deactivate(go);
            }
            go.transform.parent = null;
            MarkDestroyed(go);
        }

        private static void MarkDestroyed(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                SendDestroy(mb);
            }
            go.destroyed = true;
            sceneObjects.Remove(go);
            timers.RemoveAll(t => t.owner.gameObject == (object)go);
            foreach (Transform child in go.transform)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        /// <summary>
        /// 收到过 Awake 的脚本在销毁时收到 OnDestroy
        /// </summary>
        private static void SendDestroy(MonoBehaviour mb)
        {
            if (mb.awoken)
            {
                Send(mb, "OnDestroy");
            }
        }

        internal static MethodInfo FindMessage(Type type, string name, int parameters)
        {
            if (!messages.TryGetValue((type, name, parameters), out MethodInfo found))
            {
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                messages[(type, name, parameters)] = found;
            }
            return found;
        }

        /// <summary>
        /// 按名字发消息；脚本里的异常写进日志，这一帧继续
        /// </summary>
        internal static void Send(MonoBehaviour mb, string message, object argument = null)
        {
            MethodInfo m = FindMessage(mb.GetType(), message, argument == null ? 0 : 1);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(mb, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void SendToAll(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.awoken)
                {
                    Send(mb, message);
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return Engine.mouseButtons.Contains(button);
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Application
    {
        public static bool isMobilePlatform => Engine.Mobile;

        /// <summary>
        /// 发出 OnApplicationQuit，并让宿主停下
        /// </summary>
        public static void Quit()
        {
            Engine.SendToAll("OnApplicationQuit");
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// 存在工作目录下的纯文本文件里，每次 Set 都写盘
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        internal static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int tab = line.IndexOf('\t');
                            values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Unity keeps changes in memory until PlayerPrefs.Save or application quit, while this
            // stub rewrites the whole file on every Set call.
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "\t" + kv.Value));
        }
    }

    /// <summary>
    /// 只有宿主用 Engine.AddAsset 放进来的资源
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return assets.TryGetValue(path, out Object asset) ? asset as T : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return assets.Where(kv => kv.Key.StartsWith(path + "/")).Select(kv => kv.Value).OfType<T>().ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; }
        public string name { get; }

        internal Scene(int buildIndex, string name)
        {
            this.buildIndex = buildIndex;
            this.name = name;
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return Engine.activeScene;
        }

        /// <summary>
        /// 下一帧载入：销毁没有 DontDestroyOnLoad 的根对象，再由宿主建出新场景
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.LoadScene(sceneBuildIndex);
        }
    }
}
