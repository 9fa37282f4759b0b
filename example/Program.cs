// ホストの役: コマンドラインのシーンを組み、標準入力の行 (wait 秒 / メソッド名 [オブジェクト名]) を再生する
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each scene builder is registered in PlayerLoop.scenes. Main loads one by name, and then every
/// input line either advances time through PlayerLoop.Run or invokes a method on a behaviour of the
/// loaded scene.
/// </summary>
public static class Program
{
    //今のシーンのオブジェクト
    public static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public static void Main(string[] args)
    {
        // The scene name is required; any further arguments only become PlayerPrefs keys.
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: Example <Scene> [PlayerPrefs key ...]");
            return;
        }

        // Registering only stores a builder; nothing is built until PlayerLoop.Load, or a later
        // SceneManager.LoadScene, names it.
        Scene("Title", Title);
        Scene("Select", Select);
        Scene("Openning", Openning);
        Scene("NormalEndManager", NormalEndManager);
        Scene("NormalEnd", NormalEnd);
        Scene("HalfEnd", HalfEnd);
        Scene("UnityPhysicsTrigger", UnityPhysicsTrigger);

        // The safe area is inset 5% on every side (50 of 1000 wide, 100 of 2000 high), which the
        // SafeArea test expects as anchors (0.05, 0.05)-(0.95, 0.95).
        Screen.width = 1000;
        Screen.height = 2000;
        Screen.safeArea = new Rect(50f, 100f, 900f, 1800f);

        // Tests call Main many times and static state outlives each call, so prefs are cleared
        // first; each extra argument is stored with itself as value.
        PlayerPrefs.DeleteAll();
        foreach (var key in args.Skip(1)) PlayerPrefs.SetString(key, key);

        // Time.time is frame times 0.01, so resetting frame starts every run's log at 0.00.
        PlayerLoop.frame = 0;
        PlayerLoop.Load(args[0]);

        for (string line; (line = Console.ReadLine()) != null;)
        {
            Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
    }

    /// <summary>
    /// Example: "wait 1.5" runs 150 frames. "OnStageBtn Stage03" invokes OnStageBtn, found on the
    /// type or a base type, on the earliest-added behaviour that has it, and draws its arguments
    /// from the object named Stage03.
    /// </summary>
    static void Do(string[] words)
    {
        if (words.Length == 0) return;

        if (words[0] == "wait")
        {
            PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }

        // An unknown object name throws KeyNotFoundException.
        var obj = words.Length > 1 ? objects[words[1]] : null;
        // A copy is iterated because the invoked method may add components. Only the first match
        // runs.
        foreach (var b in PlayerLoop.behaviours.ToArray())
        {
            var method = PlayerLoop.Method(b.GetType(), words[0]);
            if (method == null) continue;

            method.Invoke(b, method.GetParameters().Select(p => Arg(p, obj)).ToArray());
            return;
        }
        Console.Error.WriteLine("no method " + words[0]);
    }

    //ボタン・アニメーションイベント・物理メッセージのように引数を渡す
    static object Arg(ParameterInfo p, GameObject obj)
    {
        // When no object is named, a parameter without a default receives DBNull.Value.
        if (obj == null) return p.DefaultValue;
        if (p.ParameterType == typeof(GameObject)) return obj;
        if (p.ParameterType == typeof(Collision)) return new Collision { transform = obj.transform };
        return obj.GetComponent(p.ParameterType);
    }

    static void Scene(string name, Action build)
    {
        // objects is cleared before each build, including builds started mid-run by
        // SceneManager.LoadScene, so names from the previous scene are gone.
        PlayerLoop.scenes[name] = () =>
        {
            objects.Clear();
            build();
        };
    }

    static GameObject Obj(string name, bool active = true)
    {
        var obj = new GameObject(name);
        obj.SetActive(active);
        objects[name] = obj;
        return obj;
    }

    static T Add<T>(string name, bool active = true) where T : Component => Obj(name, active).AddComponent<T>();

    //GameObject とコンポーネントのフィールドに、フィールド名のオブジェクトを入れる
    static void Fill(object target, params string[] hidden)
    {
        // Only public fields typed GameObject or a Component subclass are set, each to a new
        // object named after the field. Names listed in hidden start inactive, so showing one
        // later logs "name on".
        foreach (var field in target.GetType().GetFields())
        {
            bool is_obj = field.FieldType == typeof(GameObject);
            if (!is_obj && !field.FieldType.IsSubclassOf(typeof(Component))) continue;

            var obj = Obj(field.Name, !hidden.Contains(field.Name));
            field.SetValue(target, is_obj ? obj : obj.AddComponent(field.FieldType));
        }
    }

    //private な SerializeField を埋める
    static void Set(object target, string field, object value)
    {
        // Only a non-public instance field declared on the target's own type is found, not an
        // inherited one. A missing name makes GetField return null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }

    /// <summary>
    /// Every call makes a new i_fade object, so objects["i_fade"] holds the last one built.
    /// </summary>
    static UI_Fade Fade() => new UI_Fade { i_fade = Add<Image>("i_fade") };

    static void Title()
    {
        var title = Add<TitleManager>("TitleManager");
        Fill(title, "actpackage", "privacy", "back2", "omikuji");
        title.fade = Fade();
        Set(title.actpackage, "isdisplay", true);

        Add<AdInterstitial>("AdInterstitial");

        Add<TitleBoku>("TitleBoku").boku = Add<Animator>("boku");
        objects["boku"].AddComponent<Collider>();

        var safe = Add<RectTransform>("SafeArea");
        safe.anchorMin = new Vector2(0f, 0f);
        safe.anchorMax = new Vector2(1f, 1f);
        safe.gameObject.AddComponent<SafeAreaBounds>();
    }

    static void Select()
    {
        var select = Add<SelectManager>("SelectManager");
        select.fade = Fade();
        // Stage i+1 is named Stage0N, so Stage03 is index 2. Every stage starts inactive with its
        // collider disabled, and every clear mark starts hidden.
        select.clears = new GameObject[8];
        select.stages = new GameObject[8];
        select.stagecols = new Collider2D[8];
        for (int i = 0; i < 8; i++)
        {
            select.clears[i] = Obj("clears" + i, false);
            select.stagecols[i] = Add<Collider2D>("Stage0" + (i + 1), false);
            select.stagecols[i].enabled = false;
            select.stages[i] = select.stagecols[i].gameObject;
        }

        Add<AdInterstitial>("AdInterstitial");
    }

    //GameManager の ui: ツールのパネル、フェード、テキストウィンドウ
    static void Stage(GameManager manager)
    {
        // Up_Text starts inactive and is the only upper-screen entry, so only
        // UpscreenShow("Up_Text", ...) finds a match.
        var text = Add<Text>("Up_Text", false);
        text.gameObject.AddComponent<Animator>();
        manager.ui = new GameManager.GameUI
        {
            tool = new GameManager.Tool { top = Panel("top"), action = Panel("action"), move = Panel("move") },
            fade = Fade(),
            text = text,
            upscreens = new[] { text.gameObject },
        };
    }

    static GameManager.ToolPanel Panel(string name) => new GameManager.ToolPanel { obj = Obj(name, false) };

    static void Openning()
    {
        var manager = Add<OpeningManager>("OpeningManager");
        Stage(manager);
        manager.screens = new[] { Obj("Screen_00"), Obj("Screen_01", false) };
    }

    static void NormalEndManager()
    {
        var manager = Add<NormalEndManager>("NormalEndManager");
        Stage(manager);
        Fill(manager, "boynobj02", "girlnobj02", "neobj", "blackbackbtn", "result");
        foreach (var obj in new[] { manager.boynObj01, manager.girlnobj01, manager.boynobj02 })
        {
            obj.AddComponent<TweenAlpha>();
        }
    }

    static void NormalEnd()
    {
        var end = Add<NormalEnd>("NormalEnd");
        Fill(end, "btn");
        end.frames.Add(Add<TweenAlpha>("frames0"));
        end.frames.Add(Add<TweenAlpha>("frames1"));
    }

    static void HalfEnd()
    {
        var end = Add<HalfEnd>("HalfEnd");
        Fill(end, "btn");
        for (int i = 0; i < 4; i++) end.texts.Add(Add<TweenAlpha>("texts" + i));
    }

    static void UnityPhysicsTrigger()
    {
        var trigger = Add<UnityPhysicsTrigger>("UnityPhysicsTrigger");
        var lamp = Obj("Lamp", false);
        // Only Ball is listed in target. Stone exists so the test can send it messages that must
        // fire nothing.
        Set(trigger, "target", new List<GameObject> { Add<Collider>("Ball").gameObject });
        Add<Collider>("Stone");
        Set(trigger, "Enter_Event", Event(() => lamp.SetActive(true)));
        Set(trigger, "Stay_Event", Event(() => Debug.Log("Stay " + trigger.object_name)));
        Set(trigger, "Exit_Event", Event(() => lamp.SetActive(false)));
    }

    static UnityEvent Event(Action call)
    {
        var e = new UnityEvent();
        e.AddListener(call);
        return e;
    }
}
