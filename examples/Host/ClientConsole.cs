// The client's console, in place of the touch screen: a line on stdin acts as the player would, and what the screen
// shows is printed whenever it changes (the scene, then each active window or screen: labels, inputs, handlers).
//   click <Type>[#n].<Method> [args]   calls the handler a button calls on the active object of that type (the n-th)
//   type <Type>.<Field>[.<i>] <v>  sets that field (or array item): an input's or label's text, a slider's value,
//                                  a toggle (on the field's object) to true/false
//   key <KeyCode>                  presses a key (e.g. Escape) for one frame
//   aim <dx> <dy>                  a throw: the finger down on the aim handle, dragged by (dx, dy) world units, up
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

internal sealed class ClientConsole : MonoBehaviour
{
    // What is printed: windows and the screens of the scenes; other scene builders add theirs.
    public static readonly List<Type> Shown = new List<Type> { typeof(NGUIWindow), typeof(MainScreen), typeof(Logos), typeof(SelectServerScreen) };

    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private static readonly string[] Messages = { "Awake", "Start", "Update", "LateUpdate", "OnEnable", "OnDisable", "OnDestroy", "OnGUI" };
    private static readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
    private string _shown;

    public static void Open()
    {
        var console = new GameObject("ClientConsole");
        DontDestroyOnLoad(console);
        console.AddComponent<ClientConsole>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Lines.Enqueue(line);
            }
        }) { IsBackground = true }.Start();
    }

    private void Update()
    {
        while (Lines.TryDequeue(out var line))
        {
            try
            {
                Run(line.Trim().Split(' ', 3));
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    private void LateUpdate()
    {
        var screen = "=== " + Application.loadedLevelName + string.Concat(FindObjectsOfType<MonoBehaviour>()
            .Where(m => Shown.Any(t => t.IsInstanceOfType(m))).Select(Describe));
        var sound = FindObjectsOfType<AudioSource>().Select(a => a.lastPlayed).LastOrDefault(c => c != null);
        screen += sound != null ? "\n  sound " + sound.name : string.Empty;
        screen += string.Concat(FindObjectsOfType<ZombiView>().Where(z => z.Parameter != null).Select(z => string.Format(
            "\n  zombie {0} at x={1:0.#}, hand at ({2:0.#}, {3:0.#})", z.Parameter.GetZombData().Name, z.transform.position.x, z.BarrelPoint.position.x, z.BarrelPoint.position.y)));
        if (screen != _shown && Application.loadedLevelName != null)
        {
            Console.WriteLine(_shown = screen);
        }
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                var method = words[1].Split('.');
                var target = Find(method[0]);
                var call = target.GetType().GetMethods(Fields).First(m => m.Name == method[1]);
                var args = words.Length > 2 ? words[2].Split(' ') : new string[0];
                call.Invoke(target, call.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
                break;
            case "type":
                var field = words[1].Split('.');
                var input = Find(field[0]);
                var widget = input.GetType().GetField(field[1], Fields).GetValue(input);
                var text = words.Length > 2 ? words[2] : string.Empty;
                switch (widget is Array array ? array.GetValue(int.Parse(field[2])) : widget)
                {
                    case UIInput i:
                        i.value = text;
                        break;
                    case UILabel l:
                        l.text = text;
                        break;
                    case UIProgressBar bar:
                        bar.value = float.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    case Component c:
                        c.GetComponent<UIToggle>().value = bool.Parse(text);
                        break;
                }
                break;
            case "":
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "aim":
                Aim(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            default:
                Console.WriteLine("! click <Type>.<Method> [args] | type <Type>.<Field>[.<i>] <value> | key <KeyCode> | aim <dx> <dy>");
                break;
        }
    }

    // <Type> is the last one shown, <Type>#<n> the n-th (from 0) of those on the screen.
    private static MonoBehaviour Find(string type)
    {
        var name = type.Split('#');
        var shown = FindObjectsOfType<MonoBehaviour>().Where(m => m.GetType().Name == name[0]).ToArray();
        return (name.Length > 1 ? shown.ElementAtOrDefault(int.Parse(name[1])) : shown.LastOrDefault()) ?? throw new ArgumentException(type + " is not on the screen");
    }

    // The touches EasyTouch reports for a drag on the aim handle, at the screen points of the handle and of the drag's end.
    private static void Aim(float dx, float dy)
    {
        var handle = (AimController)Find(nameof(AimController));
        Vector2 from = Camera.main.WorldToScreenPoint(handle.transform.position);
        Vector2 to = Camera.main.WorldToScreenPoint(handle.transform.position + new Vector3(dx, dy, 0f));
        EasyTouch.RaiseTouchDown(new Gesture { position = from, startPosition = from, pickObject = handle.gameObject });
        EasyTouch.RaiseDrag(new Gesture { position = to, startPosition = from, pickObject = handle.gameObject });
        EasyTouch.RaiseTouchUp(new Gesture { position = to, startPosition = from, pickObject = handle.gameObject });
    }

    private static string Describe(MonoBehaviour m)
    {
        var values = m.GetType().GetFields(Fields).Select(f => (f.Name, Value: f.GetValue(m) as Component))
            .Where(f => f.Value && f.Value.gameObject.activeInHierarchy)
            .Select(f => f.Value is UILabel l ? f.Name + "=\"" + l.text + "\""
                : f.Value is UIInput i ? f.Name + "=\"" + i.value + "\""
                : f.Value is UITexture t && t.mainTexture ? f.Name + "=" + t.mainTexture.name : null)
            .Where(s => s != null);
        var handlers = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
            .Where(h => h.ReturnType == typeof(void) && !h.IsSpecialName && !Messages.Contains(h.Name)).Select(h => h.Name);
        return "\n  " + m.GetType().Name + " " + string.Join(" ", values) + " | " + string.Join(" ", handlers.Distinct());
    }
}
