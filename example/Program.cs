using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: registers the scenes, loads the menu, runs frames and passes the
/// player's input, one command a line, to the game's scripts.
/// </summary>
public static class Game
{
    public const int FramesPerSecond = 20;

    public static void Main()
    {
        Boot();
        Console.Write(Screen());
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            Do(line);
            Console.Write(Screen());
        }
        PlayerPrefs.Save();
    }

    public static void Boot()
    {
        Engine.SetScenes(("MainMenu", Scenes.MainMenu), ("Grass", Scenes.Grass));
        Engine.Load("MainMenu");
        Engine.Frame(1f / FramesPerSecond);
    }

    /// <summary>
    /// Runs one command, then one frame (or, for wait, that many seconds of frames).
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0;
        bool hasNumber = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        int frames = 1;
        bool known;
        if (words.Length == 3 && words[1] == "=")
        {
            Slider slider = GameObject.Find(words[0])?.GetComponent<Slider>();
            known = slider != null && hasNumber;
            if (known)
            {
                slider.value = number;
            }
        }
        else if (words.Length == 2 && (words[0] == "enter" || words[0] == "exit"))
        {
            known = Touch(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", GameObject.FindWithTag("Player"), GameObject.Find(words[1]));
        }
        else if (words.Length == 2 && words[0] == "wait")
        {
            known = hasNumber;
            frames = (int)Math.Round(number * FramesPerSecond);
        }
        else
        {
            known = words.Length > 0 && words.Length < 3 && Press(words[0], words.Length > 1 ? words[1] : null);
        }
        if (!known)
        {
            Console.WriteLine("Nothing known by: " + line);
        }
        int loads = Engine.Loads;
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(1f / FramesPerSecond);
        }
        if (Engine.Loads != loads)
        {
            // A newly loaded scene runs Start on its first frame, before it is shown.
            Engine.Frame(1f / FramesPerSecond);
        }
    }

    /// <summary>
    /// A button press: the public method of that name on the first active script that has it.
    /// </summary>
    static bool Press(string methodName, string argument)
    {
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (method == null)
            {
                continue;
            }
            object[] args;
            try
            {
                args = method.GetParameters().Select(p => argument != null ? Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture) : p.HasDefaultValue ? p.DefaultValue : Activator.CreateInstance(p.ParameterType)).ToArray();
            }
            catch (FormatException)
            {
                return false;
            }
            Engine.Call(script, method, args);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The car and the trigger object send each other the message with the other's collider.
    /// </summary>
    static bool Touch(string message, GameObject car, GameObject trigger)
    {
        Collider zone = trigger?.GetComponent<Collider>();
        if (car == null || zone == null)
        {
            return false;
        }
        foreach (MonoBehaviour script in car.GetComponents<MonoBehaviour>())
        {
            Engine.Send(script, message, zone);
        }
        foreach (MonoBehaviour script in trigger.GetComponents<MonoBehaviour>())
        {
            Engine.Send(script, message, car.GetComponent<Collider>());
        }
        return true;
    }

    /// <summary>
    /// The scene's name, timeScale and quality, then each active object under its parent.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "== {0}  timeScale {1}  quality {2}\n", Engine.SceneName, Time.timeScale, QualitySettings.GetQualityLevel()));
        foreach (GameObject o in Engine.Roots)
        {
            Show(o, "", screen);
        }
        return screen.ToString();
    }

    static void Show(GameObject o, string indent, StringBuilder screen)
    {
        if (!o.activeSelf)
        {
            return;
        }
        screen.Append(indent).Append(o.name);
        Text text = o.GetComponent<Text>();
        Image image = o.GetComponent<Image>();
        Slider slider = o.GetComponent<Slider>();
        Button button = o.GetComponent<Button>();
        screen.Append(text != null ? " \"" + text.text + "\"" : "");
        screen.Append(image != null ? string.Format(CultureInfo.InvariantCulture, " [fill {0:0.00}]", image.fillAmount) : "");
        screen.Append(slider != null ? string.Format(CultureInfo.InvariantCulture, " [value {0}]", slider.value) : "");
        screen.Append(button != null ? (button.interactable ? " [button]" : " [locked]") : "");
        screen.AppendLine();
        foreach (Transform child in o.transform)
        {
            Show(child.gameObject, indent + "  ", screen);
        }
    }
}
