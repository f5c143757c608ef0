// The start: plays Unity's part for the scripts in src/. It builds the scenes that they load, setting each
// script's fields as Unity's scene loader would, then reads commands from standard input, one a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Play
{
    /// <summary>
    /// Instance fields of any access, so commands reach private [SerializeField] fields too; static
    /// fields are left out.
    /// </summary>
    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main(string[] args) => Run(args.Length > 0 ? args[0] : "Main Menu", Console.In);

    public static void Run(string scene, TextReader input)
    {
        Engine.Build = Scenes.Build;
        Engine.Load(scene);
        // One frame runs before the first command, so every script on an active object has had
        // Start before input is read.
        Engine.Frame();
        string line;
        // Reading stops at the end of input or at a line that is just quit, give or take spaces;
        // then the active objects' scripts get OnApplicationQuit.
        while ((line = input.ReadLine()) != null && line.Trim() != "quit")
        {
            Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        Engine.Quit();
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name);

    private static void Command(string[] w)
    {
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                // Key names ignore case; the key stays pressed in the engine only until the frame
                // this command runs has ended.
                case "key": Engine.Press(Enum.Parse<KeyCode>(w[1], true)); break;
                case "enter": Engine.Touch(Find("Player"), Find(w[1]) ?? throw new ArgumentException("no object " + w[1])); break;
                case "exit": Engine.Leave(Find("Player"), Find(w[1])); break;
                case "click": Click(w[1], w[2], w.Skip(3).ToArray()); break;
                case "set": Set(w[1], w[2], string.Join(" ", w.Skip(3))); break;
                case "show": Show(Resolve(w[1])); break;
                case "wait":
                    // The frame at the end of Command completes the count: with a 0.02 s step,
                    // wait 1 rounds to 50, so 49 frames run here and one more below.
                    for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Time.deltaTime); i > 1; i--) Engine.Frame();
                    break;
                default: Console.WriteLine("unknown command: " + w[0]); return;
            }
        }
        catch (TargetInvocationException e)
        {
            // A method or property invoked by reflection threw; its own exception is shown, and
            // the command still runs its frame.
            Console.WriteLine("[exception] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
        catch (Exception e)
        {
            // Bad input, such as a missing word, a number that won't parse or an unknown field,
            // ends here with no frame.
            Console.WriteLine("cannot: " + string.Join(" ", w) + " (" + e.Message + ")");
            return;
        }
        // Each command that ran, even one whose script threw, advances exactly one frame.
        Engine.Frame();
    }

    /// <summary>An object by name, then fields by name through its scripts, or list indexes: "QuestManager.quests.0".</summary>
    private static object Resolve(string path)
    {
        string[] parts = path.Split('.');
        // An object name is tried first, then a type from the scripts' assembly, which lets click
        // call that type's static methods.
        object target = (object)Find(parts[0]) ?? typeof(Quest).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no object " + parts[0]);
        foreach (string field in parts.Skip(1))
        {
            // A numeric part indexes into a list; any other part, or a number on something that
            // isn't a list, is read as a field name.
            if (target is IList list && int.TryParse(field, out int index))
            {
                target = list[index];
                continue;
            }
            (object owner, FieldInfo f) = FieldOf(target, field);
            // When no script of the target has the field, First throws and the command reports
            // that it cannot.
            target = f.GetValue(owner);
        }
        return target;
    }

    /// <summary>The first of a target's scripts that has the field, and the field.</summary>
    private static (object, FieldInfo) FieldOf(object target, string field) =>
        Targets(target).Select(t => (t, t.GetType().GetField(field, Fields))).First(pair => pair.Item2 != null);

    private static IEnumerable<object> Targets(object target) => target is GameObject go ? go.GetComponents<Component>() : new[] { target };

    /// <summary>A button calling a public method of an object's scripts; a type name calls a static one.</summary>
    private static void Click(string path, string method, string[] args)
    {
        object target = Resolve(path);
        // A Type takes its public static methods, called with no instance; anything else takes
        // public instance methods.
        BindingFlags flags = target is Type ? BindingFlags.Static | BindingFlags.Public : BindingFlags.Instance | BindingFlags.Public;
        foreach (object t in Targets(target))
        {
            // Methods match by name and argument count only, so among overloads with the same
            // count the first one listed is called.
            MethodInfo m = (t as Type ?? t.GetType()).GetMethods(flags).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (m == null) continue;
            object result = m.Invoke(t is Type ? null : t, m.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
            if (m.ReturnType != typeof(void)) Console.WriteLine("= " + Format(result));
            return;
        }
        throw new ArgumentException("no method " + method);
    }

    private static void Set(string path, string field, string value)
    {
        (object owner, FieldInfo f) = FieldOf(Resolve(path), field);
        f.SetValue(owner, Parse(value, f.FieldType));
    }

    private static object Parse(string value, Type type)
    {
        if (type == typeof(Vector3))
        {
            // Three space-separated numbers, as set joins its remaining words: 30 0 0 becomes (30,
            // 0, 0).
            float[] v = value.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }
        // Numbers, booleans and strings are converted with invariant culture; any other type is
        // read as a Resolve path, whose value must fit the field.
        return type.IsPrimitive || type == typeof(string) ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture) : Resolve(value);
    }

    /// <summary>An object's fields as the editor shows them: the scripts' fields, the engine parts' properties.</summary>
    private static void Show(object target)
    {
        if (target is GameObject go) Console.WriteLine(go.name + (go.activeInHierarchy ? "" : " (inactive)"));
        foreach (object t in Targets(target))
        {
            Console.WriteLine("  " + t.GetType().Name);
            // Engine parts list their own public properties and fields; scripts list all their own
            // instance fields, private included; DeclaredOnly hides inherited members such as
            // name.
            IEnumerable<(string, object)> values = t.GetType().Assembly == typeof(Engine).Assembly
                ? t.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(p => (p.Name, p.GetValue(t)))
                    .Concat(t.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(f => (f.Name, f.GetValue(t))))
                : t.GetType().GetFields(Fields | BindingFlags.DeclaredOnly).Select(f => (f.Name, f.GetValue(t)));
            foreach ((string name, object value) in values) Console.WriteLine($"    {name} = {Format(value)}");
        }
    }

    /// <summary>
    /// Unity objects print as their name, so references don't expand; strings come before
    /// IEnumerable because a string is enumerable; other classes go through JsonUtility.
    /// </summary>
    private static string Format(object value) => value switch
    {
        null => "null",
        UnityEngine.Object o => o.name,
        string s => s,
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]",
        _ when value.GetType().IsValueType => value.ToString(),
        _ => JsonUtility.ToJson(value),
    };
}
