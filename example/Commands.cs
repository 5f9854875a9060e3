using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The typed commands of the start. Each prints what it did, or one error line.
/// </summary>
public static class Commands
{
    class CommandError : Exception
    {
        public CommandError(string message) : base(message)
        {
        }
    }

    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(Find(Word(words, 1)));
                    break;
                case "key":
                    Key(Word(words, 1));
                    break;
                case "move":
                    Move(Find(Word(words, 1)), new Vector3(Number(words, 2), Number(words, 3), Number(words, 4)), words.Length > 5 ? Number(words, 5) : 0f);
                    break;
                case "send":
                    Send(Find(Word(words, 1)), Word(words, 2), words.Length > 3 ? words[3] : null);
                    break;
                case "wait":
                    Host.Advance(Number(words, 1));
                    Console.WriteLine("waited " + words[1] + " s, time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show(Word(words, 1));
                    break;
                default:
                    throw new CommandError("unknown verb " + words[0]);
            }
        }
        catch (CommandError e)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    static string Word(string[] words, int index)
    {
        if (index >= words.Length)
        {
            throw new CommandError(words[0] + " needs more words");
        }
        return words[index];
    }

    static float Number(string[] words, int index)
    {
        float value;
        if (!float.TryParse(Word(words, index), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            throw new CommandError("not a number: " + words[index]);
        }
        return value;
    }

    static GameObject Find(string name)
    {
        GameObject found = Host.Find(name);
        if (found == null)
        {
            throw new CommandError("unknown object " + name);
        }
        return found;
    }

    /// <summary>
    /// Pointer down, up and click on a UI object, handled in the next frame as the event system
    /// would.
    /// </summary>
    static void Click(GameObject target)
    {
        EventTrigger trigger = target.GetComponent<EventTrigger>();
        Button button = target.GetComponent<Button>();
        if (trigger == null && button == null)
        {
            throw new CommandError(target.name + " is not clickable");
        }
        if (!target.activeInHierarchy)
        {
            throw new CommandError(target.name + " is not active");
        }
        Host.Advance(Host.FrameTime);
        BaseEventData eventData = new BaseEventData();
        if (trigger != null)
        {
            trigger.OnEvent(EventTriggerType.PointerDown, eventData);
            trigger.OnEvent(EventTriggerType.PointerUp, eventData);
            trigger.OnEvent(EventTriggerType.PointerClick, eventData);
        }
        if (button != null)
        {
            button.Press();
        }
        Console.WriteLine("clicked " + target.name);
    }

    static void Key(string name)
    {
        KeyCode key;
        if (!Enum.TryParse(name, out key))
        {
            throw new CommandError("unknown key " + name);
        }
        Host.HoldKey(key);
        Host.Advance(Host.FrameTime);
        Console.WriteLine("pressed " + name);
    }

    /// <summary>
    /// In a straight line over that many seconds, running the frame loop, or at once. A vehicle
    /// whose car controller may not be driven stays where it is.
    /// </summary>
    static void Move(GameObject target, Vector3 to, float seconds)
    {
        RCC_CarControllerV3 car = target.GetComponent<RCC_CarControllerV3>();
        Vector3 from = target.transform.position;
        int frames = Math.Max(1, (int)Math.Round(seconds / Host.FrameTime));
        for (int frame = 1; frame <= frames; frame++)
        {
            if (car != null && !car.canControl)
            {
                Console.WriteLine(target.name + " does not move: its car controller has canControl off");
                return;
            }
            target.transform.position = Vector3.Lerp(from, to, (float)frame / frames);
            if (seconds > 0f)
            {
                Host.Advance(Host.FrameTime);
            }
        }
        Console.WriteLine(target.name + " at " + target.transform.position);
    }

    /// <summary>
    /// Calls a public method of the object's scripts, as an inspector event would, in the next
    /// frame.
    /// </summary>
    static void Send(GameObject target, string methodName, string argument)
    {
        int parameters = argument == null ? 0 : 1;
        foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == parameters);
            if (method == null)
            {
                continue;
            }
            object[] values = null;
            if (argument != null)
            {
                Type type = method.GetParameters()[0].ParameterType;
                try
                {
                    values = new[] { Convert.ChangeType(argument, type, CultureInfo.InvariantCulture) };
                }
                catch (Exception)
                {
                    throw new CommandError(argument + " is not a " + type.Name);
                }
            }
            Host.Advance(Host.FrameTime);
            try
            {
                method.Invoke(behaviour, values);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            Console.WriteLine("sent " + methodName + " to " + target.name);
            return;
        }
        throw new CommandError("unknown method " + methodName + " on " + target.name);
    }

    static void Show(string name)
    {
        if (name == "GameManager")
        {
            Console.WriteLine(Fields(Singleton<GameManager>.Instance));
            return;
        }
        if (name == "GameSaveData")
        {
            Console.WriteLine(Fields(GameSaveData.Instance));
            return;
        }
        GameObject target = Find(name);
        Transform transform = target.transform;
        string text = name + ": active " + target.activeInHierarchy + ", position " + transform.position
            + ", angles " + transform.localEulerAngles + ", scale " + transform.localScale;
        Image image = target.GetComponent<Image>();
        if (image != null)
        {
            text += ", fill " + Format(image.fillAmount) + ", alpha " + Format(image.color.a) + (image.sprite != null ? ", sprite " + image.sprite.name : string.Empty);
        }
        Text label = target.GetComponent<Text>();
        if (label != null)
        {
            text += ", text \"" + label.text + "\"";
        }
        Collider collider = target.GetComponent<Collider>();
        if (collider != null)
        {
            text += ", collider enabled " + collider.enabled;
        }
        Renderer renderer = target.GetComponent<Renderer>();
        if (renderer != null)
        {
            text += ", texture offset " + renderer.material.mainTextureOffset;
        }
        RCC_CarControllerV3 car = target.GetComponent<RCC_CarControllerV3>();
        if (car != null)
        {
            text += ", canControl " + car.canControl + ", speed " + Format(car.speed);
        }
        RCC_Camera camera = target.GetComponent<RCC_Camera>();
        if (camera != null)
        {
            text += ", camera " + camera.cameraMode + " following " + (camera.playerCar != null ? camera.playerCar.name : "nothing")
                + " at distance " + Format(camera.TPSDistance) + ", height " + Format(camera.TPSHeight);
        }
        Console.WriteLine(text);
    }

    static string Format(float value)
    {
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static string Fields(object target)
    {
        return string.Join(", ", target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
            .Select(f => f.Name + "=" + (f.GetValue(target) is UnityEngine.Object o && o ? o.name : Convert.ToString(f.GetValue(target), CultureInfo.InvariantCulture))));
    }
}
