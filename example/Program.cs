// The start: plays the engine's part. It registers the scenes and the car prefabs, loads "splash" for the level given
// (1 is the first), then runs the lines it reads ("wait S", "key P", "send OBJECT METHOD [OTHER]") and prints the
// screen after each. At the end of its input it saves PlayerPrefs, as Unity does on quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private const float Frame = 0.02f;
    private static readonly List<GameObject> screen = new List<GameObject>();
    private static readonly Dictionary<GameObject, GameObject> panels = new Dictionary<GameObject, GameObject>();
    private static bool registered;

    public static string scene;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
        PlayerPrefs.Save();
    }

    // Sets the level as the level menu would, and loads "splash".
    public static void Start(int level)
    {
        if (!registered)
        {
            registered = true;
            Register();
        }
        Globals.selectedLevelIndex = level - 1;
        SceneManager.LoadScene("splash");
        Engine.Step(Frame);
        PrintScreen();
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int i = 0; i < Math.Round(seconds / Frame); i++)
            {
                Engine.Step(Frame);
            }
        }
        else if (command == "key" && words.Length == 2 && Enum.GetNames<KeyCode>().Contains(words[1]))
        {
            Input.Press(Enum.Parse<KeyCode>(words[1]));
            Engine.Step(Frame);
        }
        else if (!(command == "send" && words.Length > 2 && Send(words)))
        {
            Console.WriteLine("can't follow: " + line);
            return;
        }
        PrintScreen();
    }

    // Calls the method on the behaviour of the active object, handing it the other object where it takes one.
    private static bool Send(string[] words)
    {
        GameObject other = words.Length > 3 ? GameObject.Find(words[3]) : null;
        Type[] parameters = other == null ? Type.EmptyTypes : new[] { typeof(GameObject) };
        MonoBehaviour behaviour = GameObject.Find(words[1])?.GetComponent<MonoBehaviour>();
        MethodInfo method = behaviour?.GetType().GetMethod(words[2], parameters);
        if (method == null)
        {
            return false;
        }
        method.Invoke(behaviour, other == null ? null : new object[] { other });
        return true;
    }

    // The scene's name, each Text on screen, and which panels, stars and indicators show.
    public static void PrintScreen()
    {
        Console.WriteLine("[" + scene + "]");
        List<string> showing = new List<string>();
        foreach (GameObject shown in screen.Where(o => o.activeSelf && !(panels.TryGetValue(o, out GameObject panel) && !panel.activeSelf)))
        {
            Text text = shown.GetComponent<Text>();
            Vector3 position = shown.transform.localPosition;
            if (text == null)
            {
                showing.Add(shown.name + (shown.GetComponent<Button>()?.interactable == false ? " (off)" : ""));
            }
            else if (text.enabled && position.x < 5000f && position.y < 720f)
            {
                Console.WriteLine(shown.name + ": " + text.text);
            }
        }
        Console.WriteLine("showing: " + string.Join(", ", showing));
    }

    private static void Register()
    {
        for (int i = 0; i < Globals.availableCars.Length; i++)
        {
            GameObject car = new GameObject("car" + i);
            Resources.Register("cars/car" + i, car);
            car.AddComponent<OffroadCarController>();
            car.AddComponent<AudioSource>().loop = true;
            car.AddComponent<TruckAudio>();
        }
        Register("splash", () => new GameObject("Splash").AddComponent<Splash>());
        Register("loader", () => new GameObject("Loader").AddComponent<Loader>());
        Register("menu", () => { });
        foreach (int track in Globals.levelToggleTriggers.Select(l => l.trackNo).Distinct())
        {
            Register("track" + track, () => BuildTrack(Globals.levelToggleTriggers.Where(l => l.trackNo == track).Max(l => l.spawnPoint) + 1));
        }
    }

    private static void Register(string sceneName, Action build)
    {
        SceneManager.Register(sceneName, () =>
        {
            scene = sceneName;
            screen.Clear();
            panels.Clear();
            build();
        });
    }

    // Every track's layout: what GameHandler finds by name, its points and stars, the pickups and a shaking panel.
    private static void BuildTrack(int spawnPoints)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>();
        GameObject hud = Show("Mobile_OSD", null);
        GameObject finishMenu = Show("FinishMenu", null);
        Show("PauseMenu", null);
        Show("ContinuePanel", null);
        Show("Controls", hud);
        Show("LowFuelIndicator", hud);
        Show("FadeBackground", null).AddComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
        Show("NextButton", finishMenu).AddComponent<Button>();
        Show("FuelSlider", hud).AddComponent<Slider>();
        foreach (string name in new[] { "Level_no_text", "FuelText", "CurrentCollectedCoinsText", "TimerText", "CountDownText", "PlusFuelText", "PlusCoinsText1", "PlusCoinsText2", "PlusCoinsText3", "PlusCoinsText4" })
        {
            Show(name, hud).AddComponent<Text>().text = name == "FuelText" ? "100" : "";
        }
        foreach (string name in new[] { "Finish_type_text", "TotalCoinsTextValue", "CoinsCollectedTextValue", "FuelBonusTextValue", "BestTimeText", "CurrentTimeText" })
        {
            Show(name, finishMenu).AddComponent<Text>();
        }
        GameObject tutorial = Show("Label_Tutorial", null);
        tutorial.AddComponent<Text>().text = "Hold the pedals to drive";
        tutorial.transform.localPosition = new Vector3(0f, 720f, 0f);
        foreach (string name in new[] { "FuelUI", "CoinsUI", "TimeUI" })
        {
            new GameObject(name);
        }
        foreach (string name in new[] { "PlusFuelImage", "PlusCoin1", "PlusCoin2", "PlusCoin3", "PlusCoin4" })
        {
            new GameObject(name).AddComponent<Image>();
        }
        GameHandler handler = new GameObject("GameHandler").AddComponent<GameHandler>();
        handler.spawnPoints = Enumerable.Range(0, spawnPoints).Select(i => Place(new GameObject("SpawnPoint" + i), i * 500f, 0f)).ToArray();
        handler.finishPoints = Enumerable.Range(0, spawnPoints).Select(i => Place(Show("FinishPoint" + i, null), i * 500f, 800f)).ToArray();
        handler.stars = Enumerable.Range(1, 3).Select(i => Show("Star" + i, finishMenu, false)).ToArray();
        handler.noStars = Enumerable.Range(1, 3).Select(i => Show("NoStar" + i, finishMenu, false)).ToArray();
        for (int i = 1; i <= 3; i++)
        {
            new GameObject("Coin" + i).AddComponent<Rotator>();
        }
        new GameObject("Fuel1").AddComponent<FuelRotator>().fuelAmount = 30;
        new GameObject("Fuel2").AddComponent<FuelRotator>();
        new GameObject("Gem");
        new GameObject("Panel").AddComponent<PanelRotator>();
    }

    private static GameObject Show(string name, GameObject panel, bool active = true)
    {
        GameObject shown = new GameObject(name);
        shown.SetActive(active);
        screen.Add(shown);
        if (panel != null)
        {
            panels[shown] = panel;
        }
        return shown;
    }

    private static Transform Place(GameObject point, float x, float z)
    {
        point.transform.position = new Vector3(x, 0f, z);
        return point.transform;
    }
}
