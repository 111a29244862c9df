// The program's start, reading typed lines on standard input that stand for the player:
//   send PATH METHOD [ARG]   GameObject.Find(PATH).SendMessage(METHOD, ARG): a tap on the button whose
//                            handler the prefab would have wired (ARG takes the handler's parameter type;
//                            a GameObject or component parameter is found by path)
//   wait SECONDS             runs the player loop that long
//   tree [PATH]              prints the active objects under PATH with what a player would see
//   quit                     stops (so does the end of input)
// Usage: Start [persistentDataPath] [resourcesFolder]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        Host.Setup(args.Length > 0 ? args[0] : "persistent", args.Length > 1 ? args[1] : null);
        PlayerLoop.Step(Host.Frame);
        string line;
        while (!PlayerLoop.quitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                switch (words[0])
                {
                    case "send" when words.Length >= 3: Send(words[1], words[2], words.Length > 3 ? words[3] : null); break;
                    case "wait" when words.Length == 2: Host.Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); break;
                    case "tree": Tree(words.Length > 1 ? words[1] : null, Console.Out); break;
                    case "quit": return 0;
                    default: Console.WriteLine("commands: send PATH METHOD [ARG] | wait SECONDS | tree [PATH] | quit"); break;
                }
            }
            catch (Exception e) { Console.WriteLine(e); }
        }
        return 0;
    }

    public static void Send(string path, string method, string arg)
    {
        var target = GameObject.Find(path);
        if (target == null) { Console.WriteLine("no active object " + path); return; }
        target.SendMessage(method, Argument(target, method, arg));
        PlayerLoop.Step(Host.Frame);
    }

    static object Argument(GameObject target, string method, string arg)
    {
        if (arg == null) return null;
        var parameter = target.GetComponents<MonoBehaviour>()
            .Select(b => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(m => m != null && m.GetParameters().Length == 1).Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
        if (parameter == null || parameter == typeof(string) || parameter == typeof(object)) return arg;
        if (parameter == typeof(GameObject)) return GameObject.Find(arg);
        if (typeof(Component).IsAssignableFrom(parameter)) return GameObject.Find(arg)?.GetComponent(parameter);
        if (parameter.IsEnum) return Enum.Parse(parameter, arg);
        return Convert.ChangeType(arg, parameter, System.Globalization.CultureInfo.InvariantCulture);
    }

    public static void Tree(string path, TextWriter output)
    {
        var roots = path != null
            ? new[] { GameObject.Find(path) }.Where(g => g != null).Select(g => g.transform)
            : UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && t.gameObject.activeInHierarchy);
        foreach (var root in roots) Print(root, 0, output);
    }

    // GetComponents, which only reads: GetComponent on a blank placeholder would add the component.
    static void Print(Transform node, int depth, TextWriter output)
    {
        if (!node.gameObject.activeSelf) return;
        string seen = "";
        var text = node.GetComponents<Text>().FirstOrDefault();
        if (text != null && !string.IsNullOrEmpty(text.text)) seen += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
        var toggle = node.GetComponents<Toggle>().FirstOrDefault();
        if (toggle != null) seen += " isOn=" + toggle.isOn;
        var image = node.GetComponents<Image>().FirstOrDefault();
        if (image != null && image.sprite != null) seen += " sprite=" + image.sprite.name;
        var slider = node.GetComponents<Slider>().FirstOrDefault();
        if (slider != null) seen += " value=" + slider.value;
        output.WriteLine(new string(' ', depth * 2) + node.name + seen);
        for (int i = 0; i < node.childCount; i++) Print(node.GetChild(i), depth + 1, output);
    }
}
