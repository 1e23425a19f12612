// The host: stands in for the Unity player. It loads the scenes, runs frames and passes the player's
// clicks and keys, one command a line, until the end of input; then the game quits.
using System;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(Execute(line));
            }
            catch (Exception exception)
            {
                Console.WriteLine("error: " + exception.Message);
            }
        }

        Application.Quit();
    }

    /// <summary>
    /// Starts the game afresh at the main menu.
    /// </summary>
    public static void Start()
    {
        EngineLoop.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Main Menu");
        EngineLoop.RunFrame();
    }

    /// <summary>
    /// Runs one command, then a frame, and returns what it shows.
    /// </summary>
    public static string Execute(string _line)
    {
        string[] words = _line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        Action input = null;
        string shown = "";

        if (words[0] == "frames" && int.TryParse(argument, out int frames))
        {
            for (int i = 1; i < frames; i++) EngineLoop.RunFrame();
        }
        else if (words[0] == "key" && Enum.TryParse(argument, true, out KeyCode key))
        {
            Input.Press(key);
        }
        else if (!new[] { "click", "rightclick", "enter", "exit", "show" }.Contains(words[0]))
        {
            shown = "unknown command: " + _line + "\n";
        }
        else if (Find(argument) is not GameObject target)
        {
            shown = "no object at " + argument + "\n";
        }
        else if (words[0] == "show")
        {
            shown = Show(target, "");
        }
        else if (!target.activeInHierarchy)
        {
            shown = "not shown: " + argument + "\n";
        }
        else
        {
            input = () => SendPointer(words[0], target);
        }

        EngineLoop.RunFrame(input);
        return shown;
    }

    /// <summary>
    /// The object at a path of names joined by '/', from a root object of the loaded scenes.
    /// </summary>
    public static GameObject Find(string _path)
    {
        string[] names = _path.Split('/', 2);
        Transform root = UnityEngine.Object.FindObjectsOfType<Transform>(true).FirstOrDefault(transform => transform.parent == null && transform.name == names[0]);

        return (names.Length == 1 ? root : root?.Find(names[1]))?.gameObject;
    }

    /// <summary>
    /// Sends the pointer events of a click, or of the pointer entering or leaving, to the object.
    /// </summary>
    private static void SendPointer(string _command, GameObject _target)
    {
        PointerEventData eventData = new PointerEventData { button = _command == "rightclick" ? PointerEventData.InputButton.Right : PointerEventData.InputButton.Left };

        if (_command == "enter")
        {
            foreach (IPointerEnterHandler handler in _target.GetComponents<IPointerEnterHandler>()) handler.OnPointerEnter(eventData);
        }
        else if (_command == "exit")
        {
            foreach (IPointerExitHandler handler in _target.GetComponents<IPointerExitHandler>()) handler.OnPointerExit(eventData);
        }
        else
        {
            foreach (IPointerDownHandler handler in _target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(eventData);
            foreach (IPointerClickHandler handler in _target.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(eventData);
        }
    }

    private static string Show(GameObject _target, string _indent)
    {
        StringBuilder shown = new StringBuilder(_indent + _target.name + (_target.activeSelf ? "" : " (inactive)"));

        if (_target.transform.eulerAngles.y != 0) shown.Append($" turned {_target.transform.eulerAngles.y}");

        foreach (TMP_Text text in _target.GetComponents<TMP_Text>()) shown.Append($" text \"{text.text.Replace("\n", "\\n")}\" {text.color}");
        foreach (Image image in _target.GetComponents<Image>()) shown.Append($" image {image.sprite?.name ?? "none"} {image.color}");
        foreach (Slider slider in _target.GetComponents<Slider>()) shown.Append(FormattableString.Invariant($" slider {slider.value:0.00}"));
        foreach (AudioSource audioSource in _target.GetComponents<AudioSource>()) shown.Append(audioSource.isPlaying ? " playing" : " silent");
        shown.Append('\n');

        foreach (Transform child in _target.transform) shown.Append(Show(child.gameObject, _indent + "  "));
        return shown.ToString();
    }
}
