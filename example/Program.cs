/*
 * Drives the game's scripts from a console. It marks the platform as Android, registers the scene
 * builders, queues Menu and runs one frame, then reads lines until input ends and hands each line
 * to Execute. Execute dispatches on the first word: to Engine for time, keys and axes, or to Send,
 * Set and Show. Those three locate objects by name in Engine.Objects through Find, or classes by
 * name through FindType, and use reflection to call, write or print members. An exception from any
 * command is caught and printed, so one bad line does not end the session.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part for the game's scripts on an Android device: loads the Menu scene, then
/// takes one command a line from standard input and prints what it causes.
/// </summary>
public static class Program
{
    /// <summary>
    /// Public instance and static members: Set needs both, for component fields and for class
    /// statics. Find adds NonPublic, because SendMessage also reaches private methods.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

    public static void Main()
    {
        // Set before any scene exists, so a script reading Application.platform sees Android from
        // its first Awake.
        Application.platform = RuntimePlatform.Android;
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        // Engine.Run rounds seconds times 30 to a frame count, and 1/30 times 30 rounds to 1, so
        // exactly one frame runs before the first command.
        Engine.Run(1f / 30);
        string line;
        // ReadLine gives null only at end of input, which ends Main; a blank line still goes to
        // Execute.
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    /// <summary>
    /// send OBJECT METHOD [ARG], wait SECONDS, key KEY, axis NAME VALUE, set OBJECT.COMPONENT.MEMBER
    /// VALUE, set CLASS.MEMBER VALUE, set OBJECT.active true|false, ad STATE, show OBJECT|CLASS|prefs.
    /// </summary>
    public static void Execute(string line)
    {
        // RemoveEmptyEntries collapses repeated spaces. A blank line gives no words, so
        // FirstOrDefault is null and the null case does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing word throws IndexOutOfRangeException and a bad number throws FormatException;
        // both end in the "cannot" line below, and the loop goes on.
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "send":
                    // The fourth word becomes an int when it parses and stays a string otherwise;
                    // later words are ignored. For example "send levelScreen Select 3" passes the
                    // int 3.
                    Send(words[1], words[2], words.Length > 3 ? Argument(words[3]) : null);
                    break;
                case "wait":
                    // "wait 2" runs Math.Round(60) = 60 frames. "wait 0.01" rounds 0.3 down to 0
                    // frames, so nothing runs.
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "key":
                    // Enum.Parse here is case-sensitive. The key is down only in the frame after
                    // this, so a wait must follow before any script can see it.
                    Engine.Press(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "axis":
                    // The last word is the value and the words between form the axis name, so
                    // "axis Mouse X 0.5" sets "Mouse X" to 0.5.
                    Engine.SetAxis(string.Join(" ", words[1..^1]), float.Parse(words[^1], CultureInfo.InvariantCulture));
                    break;
                case "set":
                    // The value is the rest of the line rejoined with single spaces, so texts with
                    // spaces and vectors such as 1,2,3 both pass through.
                    Set(words[1].Split('.'), string.Join(" ", words.Skip(2)));
                    break;
                case "ad":
                    // Passes the state to the listener the game registered with Heyzap, as the ad
                    // network's answer would.
                    Heyzap.HZIncentivizedAd.Report(words[1]);
                    break;
                case "show":
                    Show(words[1]);
                    break;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot " + line + ": " + e.Message);
        }
    }

    /// <summary>
    /// "007" gives 7 and "-3" gives -3, while "3.5" stays a string.
    /// </summary>
    static object Argument(string text) => int.TryParse(text, out int number) ? number : text;

    /// <summary>
    /// Among objects of that name, active ones first, then the one whose scripts have the method.
    /// </summary>
    static GameObject Find(string name, string method = null) => Engine.Objects.Where(o => o.name == name)
        .OrderBy(o => !o.activeInHierarchy)
        .ThenBy(o => method != null && !o.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethods(Members | BindingFlags.NonPublic).Any(m => m.Name == method)))
        .FirstOrDefault();

    /// <summary>
    /// Matches on the simple name only, searching the game's assembly before the engine's, so the
    /// first type found with that name wins.
    /// </summary>
    static Type FindType(string name) => new[] { typeof(StaticClass).Assembly, typeof(Time).Assembly }
        .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name);

    static void Send(string name, string method, object argument)
    {
        GameObject target = Find(name, method);
        // Find ranks active objects first, so this message appears only when no object of the name
        // is active.
        if (target == null || !target.activeInHierarchy)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        // With a null argument, SendMessage passes no arguments, so only a parameterless method
        // can receive it.
        target.SendMessage(method, argument);
    }

    static void Set(string[] path, string text)
    {
        // Without a method, Find returns an active object of the name when there is one. When
        // there is none, path[0] is read as a class name instead.
        GameObject target = Find(path[0]);
        // Checked before the component lookup, so OBJECT.active needs no component.
        if (target != null && path[1] == "active")
        {
            target.SetActive(bool.Parse(text));
            return;
        }
        // With an object, path[1] names a component type and path[2] the member. With a class,
        // path[1] is the member and owner stays null, which reflection takes as a static target:
        // "set Time.timeScale 0" writes Time.timeScale.
        object owner = target?.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == path[1]);
        Type type = target == null ? FindType(path[0]) : owner?.GetType();
        MemberInfo member = type?.GetMember(path[target == null ? 1 : 2], Members).FirstOrDefault();
        if (member == null)
        {
            Console.WriteLine("no " + string.Join(".", path));
            return;
        }
        FieldInfo field = member as FieldInfo;
        // A member that is neither a field nor a property, such as a method, fails this cast;
        // Execute catches the error.
        Type valueType = field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
        // A Vector3 is parsed from x,y,z, an enum from its name, and anything else by ChangeType
        // in invariant culture, so "0.5" becomes a float and "true" a bool.
        object value = valueType == typeof(Vector3) ? Vector(text)
            : valueType.IsEnum ? Enum.Parse(valueType, text)
            : Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture);
        if (field != null)
        {
            field.SetValue(owner, value);
        }
        else
        {
            ((PropertyInfo)member).SetValue(owner, value);
        }
    }

    static Vector3 Vector(string text)
    {
        // Parts beyond the third are ignored; fewer than three throw IndexOutOfRangeException.
        float[] parts = text.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(parts[0], parts[1], parts[2]);
    }

    static void Show(string name)
    {
        // "prefs" is checked first, so an object named prefs cannot be shown.
        if (name == "prefs")
        {
            foreach (var pref in Engine.Prefs.OrderBy(p => p.Key))
            {
                Console.WriteLine(pref.Key + " = " + pref.Value);
            }
            return;
        }
        GameObject[] found = Engine.Objects.Where(o => o.name == name).ToArray();
        foreach (GameObject shown in found)
        {
            // Transform is left out of the component list because its position and rotation are
            // printed on the status line.
            Component[] components = shown.GetComponents<Component>().Where(c => !(c is Transform)).ToArray();
            // activeSelf true with activeInHierarchy false means an ancestor is inactive.
            Console.WriteLine(name + (shown.activeInHierarchy ? " active" : shown.activeSelf ? " hidden by its parent" : " inactive")
                + " at " + shown.transform.position + " rotated " + shown.transform.eulerAngles
                + string.Concat(components.Select(c => ", " + c.GetType().Name)));
            foreach (Component component in components)
            {
                Values(component.GetType(), component, BindingFlags.Instance);
            }
            if (shown.transform.childCount > 0)
            {
                Console.WriteLine("  children: " + string.Join(", ", Enumerable.Range(0, shown.transform.childCount)
                    .Select(i => shown.transform.GetChild(i).gameObject)
                    .Select(c => c.name + (c.activeSelf ? "" : " (inactive)"))));
            }
        }
        // The class lookup runs only when no object matched, so an object named like a class hides
        // that class's statics.
        Type type = found.Length == 0 ? FindType(name) : null;
        if (type != null)
        {
            Values(type, null, BindingFlags.Static);
        }
        else if (found.Length == 0)
        {
            Console.WriteLine("no object or class " + name);
        }
    }

    /// <summary>
    /// Prints the members that hold a simple value: numbers, flags, texts, vectors, colours.
    /// </summary>
    static void Values(Type type, object owner, BindingFlags kind)
    {
        // Indexed properties and other members give null and are skipped. A getter that throws
        // stops the whole command through Execute's catch.
        foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | kind))
        {
            object value = member is FieldInfo field ? field.GetValue(owner)
                : member is PropertyInfo property && property.GetIndexParameters().Length == 0 ? property.GetValue(owner) : null;
            // A material is printed as its colour.
            value = value is Material material ? material.color : value;
            if (value != null && (value.GetType().IsPrimitive || value is string || value is Enum || value is Vector3 || value is Color))
            {
                Console.WriteLine("  " + type.Name + "." + member.Name + " = " + value);
            }
        }
    }
}
