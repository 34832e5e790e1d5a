/*
 * The start: does Unity's part. It builds the scene "MainMenu", then reads one command a line from
 * standard input: it runs frames, feeds touches, keys, button clicks and physics messages, and shows
 * objects and PlayerPrefs (README.md lists the commands).
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Runs Start once, then feeds each input line to Execute until the quit command sets
    /// Engine.quit or standard input ends, when ReadLine returns null.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>
    /// Scenes.Build is set as Engine's scene builder before "MainMenu" is loaded, and the quit flag
    /// and touches are reset, so a second call starts from the same state.
    /// </summary>
    public static void Start()
    {
        Engine.sceneBuilder = Scenes.Build;
        Engine.quit = false;
        Input.touches = new Touch[0];
        Engine.LoadScene("MainMenu");
    }

    public static void Execute(string line)
    {
        // RemoveEmptyEntries lets repeated spaces separate words without making empty words, so a
        // blank line yields no words and is ignored.
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Any failure becomes one error line and the loop goes on. This covers a missing word
        // (index out of range), a bad number or key name, or an unknown object from Find.
        try
        {
            switch (w[0])
            {
                case "frames": Engine.Frames(int.Parse(w[1])); break;
                case "touch":
                    // Replaces all touches with one, held until "release". "touch 1.5 -2 2" gives
                    // position (1.5, -2) with tapCount 2; without a third number tapCount is 1.
                    Input.touches = new[] { new Touch { position = new Vector2(Number(w[1]), Number(w[2])), tapCount = w.Length > 3 ? int.Parse(w[3]) : 1 } };
                    break;
                case "release": Input.touches = new Touch[0]; break;
                case "key": Engine.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
                case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
                // "click Menu Load 3" calls the method named Load with one argument on a component
                // of the object Menu.
                case "click": Click(Find(w[1]), w[2], w.Skip(3).ToArray()); break;
                case "collide":
                case "trigger":
                    GameObject a = Find(w[1]), b = Find(w[2]);
                    bool collide = w[0] == "collide";
                    string message = collide ? "OnCollisionEnter2D" : "OnTriggerEnter2D";
                    // Each object gets the message with the other as its argument: a Collision2D
                    // for collide, the other's Collider2D for trigger.
                    Engine.SendMessage(a, message, collide ? new Collision2D(b) : (object)Collider(b));
                    Engine.SendMessage(b, message, collide ? new Collision2D(a) : (object)Collider(a));
                    break;
                // With no name, every object is shown; ToArray snapshots the list first.
                case "show": foreach (GameObject g in w.Length > 1 ? new[] { Find(w[1]) } : Engine.objects.ToArray()) Show(g); break;
                case "prefs": foreach (var pref in Engine.Prefs()) Console.WriteLine(pref.Key + " = " + Engine.Num(pref.Value)); break;
                case "quit": Engine.quit = true; break;
                default: Console.WriteLine("error: unknown command " + w[0]); break;
            }
        }
        catch (Exception e)
        {
            // GetBaseException takes the innermost exception, so an exception thrown inside a
            // method run by Click's Invoke is reported by its own type and message rather than the
            // reflection wrapper.
            e = e.GetBaseException();
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
    }

    static float Number(string text)
    {
        // Invariant culture makes "1.5" parse the same whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>The first active object of that name, else the first inactive one.</summary>
    public static GameObject Find(string name)
    {
        // OrderBy is stable and false sorts before true, so active matches come first, each group
        // in Engine.objects order.
        GameObject found = Engine.objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        if (!found) throw new ArgumentException("no object " + name);
        return found;
    }

    static Collider2D Collider(GameObject g)
    {
        // Reuses the object's Collider2D if it has one; otherwise one is added, so a trigger
        // message always carries a collider.
        return g.GetComponent<Collider2D>() ?? g.AddComponent<Collider2D>();
    }

    /// <summary>What a Button's onClick does: calls the public method of the component that has it.</summary>
    static void Click(GameObject g, string name, string[] args)
    {
        foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour>())
        {
            // GetMethods lists public methods only. Matching is by name and parameter count, so
            // the first such overload wins. Components are tried in GetComponents order, and only
            // the first match is invoked.
            MethodInfo method = m.GetType().GetMethods().FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            if (method == null) continue;
            method.Invoke(m, method.GetParameters().Select((p, i) => Argument(args[i], p.ParameterType)).ToArray());
            return;
        }
        throw new ArgumentException(g.name + " has no method " + name);
    }

    /// <summary>A number, true/false, or an object's name: the object itself or its component of that type.</summary>
    static object Argument(string text, Type type)
    {
        // bool.Parse accepts true or false in any letter case.
        if (type == typeof(bool)) return bool.Parse(text);
        // Other primitives go through float. "3" becomes 3f and then int 3; "2.6" for an int
        // becomes 3, because Convert rounds.
        if (type.IsPrimitive) return Convert.ChangeType(Number(text), type, CultureInfo.InvariantCulture);
        GameObject g = Find(text);
        // Any other type is an object name: a GameObject parameter gets the object, any other type
        // gets its component of that type, or null if it has none.
        return type == typeof(GameObject) ? g : (object)g.GetComponent(type);
    }

    /// <summary>One line: the position, the rotation about z in degrees (+ 0 prints -0 as 0), the scale, then the components.</summary>
    static void Show(GameObject g)
    {
        Quaternion q = g.transform.rotation;
        // Angle about z taken from the quaternion. For 90° about z, q = (0, 0, 0.7071, 0.7071), so
        // atan2(1, 0) gives 90.
        double z = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.y * q.y + q.z * q.z)) * 180 / Math.PI;
        string line = g.name + (g.activeInHierarchy ? "" : " (inactive)") + " pos=" + g.transform.position + " rot=" + Engine.Num((float)Math.Round(z, 1) + 0f)
            + " scale=" + g.transform.localScale;
        // Components are read in order. Each adds at most one entry, by the first type test it
        // passes.
        foreach (Component c in g.GetComponents<Component>())
        {
            if (c is Text) line += " text=\"" + ((Text)c).text + "\"";
            else if (c is Button) line += " interactable=" + ((Button)c).interactable;
            else if (c is Image) line += " sprite=" + Value(((Image)c).sprite);
            else if (c is Slider) line += " value=" + Engine.Num(((Slider)c).value);
            else if (c is Rigidbody2D) line += " velocity=" + ((Rigidbody2D)c).velocity;
            else if (c is AudioSource) line += " playing=" + ((AudioSource)c).isPlaying;
            else if (c is MonoBehaviour)
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType.Assembly != typeof(Component).Assembly))
                {
                    object v = f.GetValue(c);
                    // Structs and other class values are left out; only values Value can print in
                    // one word are written.
                    if (v == null || v is UnityEngine.Object || v is ICollection || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum)
                        line += " " + c.GetType().Name + "." + f.Name + "=" + Value(v);
                }
        }
        Console.WriteLine(line);
    }

    static string Value(object v)
    {
        // The Unity bool conversion makes a destroyed object print "null", not its name.
        if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
        // A collection prints only its count: a list of three items prints [3].
        if (v is ICollection) return "[" + ((ICollection)v).Count + "]";
        return v == null ? "null" : Engine.Num(v);
    }
}
