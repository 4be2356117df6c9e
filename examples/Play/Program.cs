// The host: does Unity's part for the game. It builds the scene from src/Assets/Scene.json, runs frames of 1/60 s,
// and takes typed commands (see ../shared/DESIGN.md): click, press, hold, tap, key escape, wait, print, prefs, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// game and engine are the only two assemblies FindType searches, and the game's types come first,
/// so a game type hides an engine type with the same simple name.
/// </summary>
static class Play
{
    static readonly Assembly game = typeof(GameManager).Assembly, engine = typeof(GameObject).Assembly;
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Loaded before the scene is built and written back only when input ends or quit is read;
    /// --prefs replaces it.
    /// </summary>
    static string prefsFile = "PlayerPrefs.json";

    static void Main(string[] args)
    {
        // The invariant culture keeps float.Parse in commands and the number formatting in print
        // using '.' as the decimal mark on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // --prefs and --seed consume the following argument through ++i, so either one given last
        // makes args[++i] throw; any other argument is skipped.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--no-ads") UnityEngine.Advertisements.Advertisement.ready = false;
            else if (args[i] == "--prefs") prefsFile = args[++i];
            else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
        }
        PlayerPrefs.LoadFrom(prefsFile);
        bool reload = false;
        // A scene load during a command only sets this flag; the rebuild waits until that command
        // has finished, at the end of the loop body.
        SceneManager.onLoad = scene => reload = true;
        BuildScene();
        Run(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped without running a frame.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            if (words[0] == "quit") break;
            // A failing command prints one error line and the loop reads on; reflection wraps
            // exceptions in TargetInvocationException, so the loop unwraps to the innermost one to
            // report the real type and message.
            try { Command(words); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.WriteLine($"error: {line.Trim()}: {e.GetType().Name}: {e.Message}");
            }
            // Checked after failed commands too, so a load that started before an exception still
            // rebuilds the scene.
            if (reload) { reload = false; BuildScene(); Run(1); }
        }
        PlayerPrefs.SaveTo(prefsFile);
    }

    static void Run(int frames) { for (int i = 0; i < frames; i++) Engine.Frame(); }
    /// <summary>
    /// Seconds to 60 Hz frames, rounded: "1.5" gives 90 frames and "0.01" gives 0.6, which rounds
    /// to 1.
    /// </summary>
    static int Frames(string seconds) => (int)Math.Round(float.Parse(seconds) * 60);

    static void Command(string[] w)
    {
        switch (w[0])
        {
            case "click": Click(w); break;
            case "press":
                var target = Resolve(w[1]);
                // The path may end at a component or a GameObject; the Button is taken from
                // whichever it is, and any other value fails the cast.
                var button = (target as Component)?.GetComponent<Button>() ?? ((GameObject)target).GetComponent<Button>();
                // The button is selected even when it turns out not to be clickable.
                EventSystem.current.currentSelectedGameObject = button.gameObject;
                if (button.interactable && button.gameObject.activeInHierarchy) button.onClick.Invoke();
                else Console.WriteLine($"{w[1]}: not clickable");
                Engine.Flush();
                break;
            case "hold":
                // The mouse stays down for the whole hold; it is released with no frame run
                // afterwards, so the release is first seen in the frames of the next command.
                Input.mouseHeld = true;
                Run(Frames(w[1]));
                Input.mouseHeld = false;
                break;
            case "tap":
                // The position set here stays after the tap; the button is down for exactly one
                // frame and up for the next.
                Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
                Input.mouseHeld = true; Run(1);
                Input.mouseHeld = false; Run(1);
                break;
            case "key":
                if (w[1] != "escape") throw new ArgumentException("only the escape key exists");
                // Escape is down for one frame and up for the next, so code that checks the key in
                // a single frame sees it once.
                Input.escapeHeld = true; Run(1);
                Input.escapeHeld = false; Run(1);
                break;
            case "wait": Run(Frames(w[1])); break;
            case "print": Console.WriteLine($"{w[1]} = {Show(Resolve(w[1]))}"); break;
            case "prefs": Console.WriteLine($"{w[1]} = {PlayerPrefs.Describe(w[1])}"); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    // click Type.Method [args...] [on PATH]: calls a public method as the UI button wired to it does
    static void Click(string[] w)
    {
        int on = Array.IndexOf(w, "on");
        // Arguments are the words between the method name and "on": "click Shop.Buy 3 true on
        // Canvas/2" has on = 4, so args = Skip(2).Take(2) = ["3", "true"]; without "on", every
        // word after the name is an argument.
        var args = w.Skip(2).Take((on < 0 ? w.Length : on) - 2).ToArray();
        if (on > 0)
        {
            var selected = Resolve(w[on + 1]);
            // The selection is set before the method runs, as a real click would select its button
            // first.
            EventSystem.current.currentSelectedGameObject = selected as GameObject ?? ((Component)selected).gameObject;
        }
        // The last dot splits type from method, so "GameManager.Foo" gives type "GameManager" and
        // method "Foo".
        int dot = w[1].LastIndexOf('.');
        var type = FindType(w[1].Substring(0, dot));
        // Overloads are told apart only by parameter count; when two share name and count, the
        // first one reflection lists is used.
        var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == w[1].Substring(dot + 1) && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException($"no public method {w[1]} taking {args.Length} arguments");
        var values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        // Instance methods run on the first component of that type in the scene, found by Scene.
        method.Invoke(method.IsStatic ? null : Scene(type), values);
        Engine.Flush();
    }

    /// <summary>
    /// Strings pass unchanged and bools go through bool.Parse; every other parameter type is
    /// converted with invariant-culture ChangeType.
    /// </summary>
    static object Convert(string s, Type t) =>
        t == typeof(string) ? s : t == typeof(bool) ? bool.Parse(s) : System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);

    /// <summary>
    /// Matching is by simple name on top-level public types; nested types report IsPublic as false
    /// and are never found.
    /// </summary>
    static Type FindType(string name) =>
        game.GetTypes().Concat(engine.GetTypes()).FirstOrDefault(t => t.Name == name && t.IsPublic) ?? throw new ArgumentException("no type " + name);

    /// <summary>
    /// The first component in Engine.All order that is an instance of t, subclasses included.
    /// </summary>
    static object Scene(Type t) => Engine.All<Component>().FirstOrDefault(c => t.IsInstanceOfType(c)) ?? throw new ArgumentException("no " + t.Name + " in the scene");

    // PATH: Type.member, then /N for child N (or item N of a list), then .member steps
    static object Resolve(string path)
    {
        // "GameManager.allObjects/2/0" reads allObjects from the GameManager type, takes item 2 of
        // that list, then child 0 of that GameObject; a path with only a type name returns the
        // Type itself.
        var parts = path.Split('/');
        var head = parts[0].Split('.');
        var type = FindType(head[0]);
        object value = type;
        foreach (var step in head.Skip(1)) value = Member(value, step);
        foreach (var part in parts.Skip(1))
        {
            var steps = part.Split('.');
            int n = int.Parse(steps[0]);
            // A list is indexed, a GameObject gives its child, and any other value must be a
            // Component whose transform child is taken.
            value = value is IList list ? list[n] : value is GameObject g ? g.transform.GetChild(n).gameObject : (object)((Component)value).transform.GetChild(n).gameObject;
            foreach (var step in steps.Skip(1)) value = Member(value, step);
        }
        return value;
    }

    static object Member(object from, string name)
    {
        // A Type stands for a lookup that starts from the class rather than from an instance.
        var type = from as Type ?? from.GetType();
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
        MemberInfo m = (MemberInfo)type.GetField(name, all) ?? type.GetProperty(name, all);
        // When a GameObject has no such member, the first component on that object declaring a
        // field of that name is searched instead; only fields are checked on the components, not
        // properties.
        if (m == null && from is GameObject g && Engine.All<Component>().FirstOrDefault(c => c.gameObject == g && c.GetType().GetField(name, all) != null) is Component holder) return Member(holder, name);
        if (m == null) throw new ArgumentException($"no member {name} on {type.Name}");
        bool isStatic = m is FieldInfo f ? f.IsStatic : ((PropertyInfo)m).GetMethod.IsStatic;
        // Static members need no owner; an instance member reached from a Type is read on the
        // scene's first component of that type.
        object owner = isStatic ? null : from is Type ? Scene(type) : from;
        return m is FieldInfo fi ? fi.GetValue(owner) : ((PropertyInfo)m).GetValue(owner);
    }

    /// <summary>
    /// Case order matters: Unity objects that test false show as null before any other case,
    /// strings come before IEnumerable so they are not printed as characters, and IDictionary comes
    /// before IEnumerable so entries print as key: value.
    /// </summary>
    static string Show(object v) => v switch
    {
        null => "null",
        UnityEngine.Object o when !o => "null",
        Text t => t.text,
        GameObject g => g.activeInHierarchy ? "active" : "inactive",
        Image i => i.sprite ? i.sprite.name : "no sprite",
        float f => f.ToString("0.###"),
        string s => s,
        IDictionary d => string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Show(d[k]))),
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(x => x is UnityEngine.Object o && o ? o.name : Show(x))) + "]",
        UnityEngine.Object o => o.name,
        _ => System.Convert.ToString(v, CultureInfo.InvariantCulture),
    };

    // ---- the scene: objects and their inspector values from Scene.json
    static void BuildScene()
    {
        // Every root object goes and named is emptied, so after a reload no old name resolves.
        foreach (var root in Engine.All<Transform>().Where(t => t.parent == null)) UnityEngine.Object.Destroy(root.gameObject);
        Engine.Flush();
        named.Clear();
        using var doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Scene.json")));
        var scene = doc.RootElement;
        // Values are collected here and applied only after every object exists, so an "@Name"
        // value can point to an object listed later in Scene.json.
        var applied = new List<(Component, JsonElement)>();
        // Objects are built inactive and switched on only at the end, after all values are applied
        // and Fill has run.
        var active = new List<GameObject>();
        foreach (var o in scene.GetProperty("objects").EnumerateArray())
        {
            var g = new GameObject(o.GetProperty("name").GetString());
            g.SetActive(false);
            named[g.name] = g;
            if (o.TryGetProperty("tag", out var tag)) g.tag = tag.GetString();
            if (o.TryGetProperty("layer", out var layer)) g.layer = layer.GetInt32();
            // Looked up in named, so a parent listed after its child throws KeyNotFoundException.
            if (o.TryGetProperty("parent", out var parent)) g.transform.SetParent(named[parent.GetString()].transform, false);
            if (o.TryGetProperty("position", out var pos)) g.transform.position = (Vector3)Value(pos, typeof(Vector3));
            if (o.TryGetProperty("components", out var components)) foreach (var c in components.EnumerateObject()) applied.Add((g.AddComponent(FindType(c.Name)), c.Value));
            // Objects are active unless the JSON says "active": false.
            if (!o.TryGetProperty("active", out var on) || on.GetBoolean()) active.Add(g);
        }
        var holders = new List<GameObject>();
        var itemPosition = (Vector3)Value(scene.GetProperty("itemPosition"), typeof(Vector3));
        var itemDefaults = scene.GetProperty("itemDefaults"); // the values every item shares, applied before the item's own
        foreach (var item in scene.GetProperty("items").EnumerateArray())
        {
            var holder = new GameObject(item.GetProperty("name").GetString());
            holder.SetActive(false);
            named[holder.name] = holder;
            // A holder joins GameManager.allObjects unless its entry has "allObjects": false.
            if (!item.TryGetProperty("allObjects", out var listed) || listed.GetBoolean()) holders.Add(holder);
            // Each item is a holder placed at itemPosition with one child carrying a sprite named
            // after the holder and a collider set from itemCollider.
            var child = new GameObject(holder.name + " item");
            child.transform.SetParent(holder.transform, false);
            child.AddComponent<SpriteRenderer>().sprite = new Sprite { name = holder.name };
            holder.transform.position = itemPosition;
            applied.Add((child.AddComponent<BoxCollider2D>(), scene.GetProperty("itemCollider")));
            foreach (var c in item.EnumerateObject().Where(p => p.Name != "name" && p.Name != "allObjects"))
            {
                // Only ItemUnlockRequirement goes on the holder; every other key becomes a
                // component on the child.
                var component = (c.Name == "ItemUnlockRequirement" ? holder : child).AddComponent(FindType(c.Name));
                // The shared defaults are queued ahead of the item's own values, and Apply runs in
                // list order, so the item's values win.
                if (itemDefaults.TryGetProperty(c.Name, out var shared)) applied.Add((component, shared));
                applied.Add((component, c.Value));
            }
        }
        foreach (var (component, values) in applied) Apply(component, values);
        // The scene must contain an object named GameManager with a GameManager component, or this
        // throws.
        named["GameManager"].GetComponent<GameManager>().allObjects = holders;
        foreach (var (component, _) in applied) Engine.Fill(component);
        foreach (var g in active) g.SetActive(true);
        // the buttons' onClick, as wired in the scene: button path -> the method it calls
        foreach (var b in scene.GetProperty("buttons").EnumerateObject())
        {
            var target = Resolve(b.Name);
            var button = (target as GameObject ?? ((Component)target).gameObject).GetComponent<Button>();
            var call = b.Value.GetString().Split(' ');
            // Each wired button calls Click with the split call string, so a button press takes
            // the same path as the click command, selection and Flush included.
            button.onClick.AddListener(() => Click(new[] { "click" }.Concat(call).ToArray()));
        }
    }

    static void Apply(Component c, JsonElement values)
    {
        foreach (var p in values.EnumerateObject())
        {
            var type = c.GetType();
            // Fields are searched first, public or not, static or instance; a static field is set
            // with a null target.
            var field = type.GetField(p.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            if (field != null) { field.SetValue(field.IsStatic ? null : c, Value(p.Value, field.FieldType, p.Name)); continue; }
            // Properties are only looked up when no field matches; a name that is neither throws
            // with the Scene.json name in the message.
            var property = type.GetProperty(p.Name) ?? throw new ArgumentException($"Scene.json: no {p.Name} on {type.Name}");
            property.SetValue(c, Value(p.Value, property.PropertyType, p.Name));
        }
    }

    // a JSON value as a field's type: numbers, strings, vectors and colours as arrays, "@Name" for a scene object,
    // false for a blank inactive GameObject, a count N for a list of N blank Unity objects
    static object Value(JsonElement v, Type t, string name = "")
    {
        if (t == typeof(string)) return v.GetString();
        if (t == typeof(bool)) return v.GetBoolean();
        if (t == typeof(int) || t == typeof(LayerMask)) return t == typeof(int) ? v.GetInt32() : (object)(LayerMask)v.GetInt32();
        if (t == typeof(float)) return v.GetSingle();
        if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color))
        {
            // Missing components are taken from {0, 0, 0, 1}: [1, 2] gives 1, 2, 0, 1, so a
            // Vector3 is (1, 2, 0) and a Color [1, 0, 0] gets alpha 1.
            var n = v.EnumerateArray().Select(e => e.GetSingle()).Concat(new[] { 0f, 0f, 0f, 1f }.Skip(v.GetArrayLength())).ToArray();
            return t == typeof(Color) ? new Color(n[0], n[1], n[2], n[3]) : t == typeof(Vector2) ? new Vector2(n[0], n[1]) : (object)new Vector3(n[0], n[1], n[2]);
        }
        if (v.ValueKind == JsonValueKind.String && v.GetString().StartsWith("@"))
        {
            var g = named[v.GetString().Substring(1)];
            // For a GameObject field the object itself is used; for any other type its component
            // of that type is fetched.
            return t == typeof(GameObject) ? g : (object)g.GetComponent(t);
        }
        if (t == typeof(GameObject) && v.ValueKind == JsonValueKind.False)
        {
            var g = (GameObject)Engine.Make(t, name);
            g.SetActive(false);
            return g;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var e = t.GetGenericArguments()[0];
            var list = (IList)Activator.CreateInstance(t);
            // A number N makes N blank objects named "name 0" up to "name N-1"; an array converts
            // each element to the list's element type.
            if (v.ValueKind == JsonValueKind.Number)
                for (int i = 0; i < v.GetInt32(); i++) list.Add(Engine.Make(e, name + " " + i));
            else foreach (var x in v.EnumerateArray()) list.Add(Value(x, e, name));
            return list;
        }
        // Any other type or shape of value throws, naming the field.
        throw new ArgumentException($"can't set {name} ({t.Name}) from {v}");
    }
}
