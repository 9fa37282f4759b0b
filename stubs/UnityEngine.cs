// Unity エンジンの代わり (スタンドイン)。スクリプトと GameManager、UI_Fade、ホストが呼ぶものだけを持つ。
// 見えるもの・聞こえるものの変化は「[秒] 内容」の一行で標準出力に書く。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// プレイヤーループ: ホストが組んだシーンに Awake・Start・Update を呼び、コルーチンを進める
    /// </summary>
    public static class PlayerLoop
    {
        public const float step = 0.01f;
        public static int frame;

        //シーン名とそれを組むホストの処理
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static string next;

        public static void Load(string scene_name)
        {
            if (!scenes.TryGetValue(scene_name, out var build)) return;

            behaviours.Clear();
            coroutines.Clear();

            //ホストが組む間は記録しない
            building = true;
            build();
            building = false;

            foreach (var b in behaviours.ToArray()) Call(b, "Awake");
            foreach (var b in behaviours.ToArray())
            {
                if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
        }

        public static void Run(float seconds)
        {
            for (int end = frame + Frames(seconds); frame < end;)
            {
                frame++;
                foreach (var b in behaviours.ToArray())
                {
                    // Only the enabled flag is checked. Unity skips Update on inactive
                    // GameObjects, but here a behaviour keeps updating after SetActive(false).
                    if (b.enabled) Call(b, "Update");
                }
                foreach (var c in coroutines.ToArray())
                {
                    if (c.Ready) c.Step();
                }
                //シーンの読み込みはフレームの終わりに行う
                if (next != null)
                {
                    var scene_name = next;
                    next = null;
                    Load(scene_name);
                }
            }
        }

        /// <summary>
        /// private なものもクラスをさかのぼって探す
        /// </summary>
        public static MethodInfo Method(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null) return method;
            }
            return null;
        }

        //秒数をフレーム数に
        internal static int Frames(float seconds) => (int)Math.Round(seconds / step);

        static object Call(MonoBehaviour b, string name) => Method(b.GetType(), name)?.Invoke(b, null);
    }

    public static class Debug
    {
        /// <summary>
        /// Unity logs every call. Here messages are dropped while PlayerLoop.building is set, and
        /// otherwise they go to standard output prefixed with Time.time.
        /// </summary>
        public static void Log(object message)
        {
            if (!PlayerLoop.building)
            {
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.00}] {1}", Time.time, message));
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed at step (0.01 s), unlike Unity's measured frame time, so a run's timings
        /// repeat exactly.
        /// </summary>
        public static float deltaTime => PlayerLoop.step;
        public static float time => PlayerLoop.frame * PlayerLoop.step;
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;

        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Unity gives each GameObject a Transform from creation. Here one is added on first
        /// access, so GetComponent&lt;Transform&gt; finds none before that.
        /// </summary>
        public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Debug.Log(name + (value ? " on" : " off"));
        }

        public Component AddComponent(Type type)
        {
            // Unity calls Awake at once on a component added to an active object. Here Awake and
            // Start come only from PlayerLoop.Load.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour b) PlayerLoop.behaviours.Add(b);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            PlayerLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        /// <summary>
        /// Unity's version skips inactive objects. This returns the first matching behaviour in
        /// PlayerLoop.behaviours whatever its active state.
        /// </summary>
        public static T FindObjectOfType<T>() where T : MonoBehaviour => PlayerLoop.behaviours.OfType<T>().FirstOrDefault();
    }

    public class Coroutine
    {
        readonly IEnumerator routine;
        object current;
        int until;
        bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        //null は次のフレーム、WaitForSeconds はその秒数、Coroutine はその終わりまで待つ
        internal bool Ready => current is WaitForSeconds ? PlayerLoop.frame >= until : !(current is Coroutine c) || c.done;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                PlayerLoop.coroutines.Remove(this);
                return;
            }
            current = routine.Current;
            if (current is WaitForSeconds wait) until = PlayerLoop.frame + PlayerLoop.Frames(wait.seconds);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component { }

    public class RectTransform : Transform
    {
        Vector2 min, max;

        public Vector2 anchorMin { get => min; set { min = value; Log(); } }
        public Vector2 anchorMax { get => max; set { max = value; Log(); } }

        void Log() => Debug.Log(name + " anchors " + min + "-" + max);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collider2D : Behaviour { }

    public class Collision
    {
        public Transform transform;
    }

    public class Animator : Component
    {
        public void Play(string stateName) => Debug.Log(name + " Play " + stateName);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", x, y);
    }

    public struct Rect
    {
        public Vector2 position, size;

        public Rect(float x, float y, float width, float height)
        {
            position = new Vector2(x, y);
            size = new Vector2(width, height);
        }
    }

    public static class Screen
    {
        public static int width, height;
        public static Rect safeArea;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0f, 0f, 0f, 1f);
        public static Color clear => new Color(0f, 0f, 0f, 0f);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only, unlike Unity's PlayerPrefs, which persist between runs.
        /// </summary>
        static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class TextAsset
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        //出力先の Resources フォルダから読む
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new T { text = File.ReadAllText(file) } : null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        Color c;

        //透明または不透明になった時だけ記録する
        public Color color
        {
            get => c;
            set
            {
                if (value.a != c.a && (value.a == 0f || value.a == 1f)) Debug.Log(name + " alpha " + value.a);
                c = value;
            }
        }
    }

    public class Text : Component
    {
        string t;

        public string text { get => t; set { t = value; Debug.Log("Text " + value); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Debug.Log("LoadScene " + sceneName);
            PlayerLoop.next = sceneName;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> calls = new List<Action>();

        public void AddListener(Action call) => calls.Add(call);

        public void Invoke()
        {
            foreach (var call in calls) call();
        }
    }
}
