// Plays the engine's part for the scripts in src/: builds the garage or the in-game scene on the
// UnityEngine stand-in, runs its frames, turns typed lines into button clicks and prints the screen.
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
    /// <summary>
    /// The position of a name is its level number: BuildLevel puts the script named at index i on
    /// the camera of level i, and Show prints that index with the name. Each name is looked up as a
    /// type in the assembly of Ingamelevel, so it must match a class name there exactly.
    /// </summary>
    public static readonly string[] introScripts =
    {
        "Destroy_lev2", "Destroy_lev3", "Destroy_lev4", "Destroy_lev5", "Destroy_lev6", "Destroy_lev7",
        "Destroy_lev8NewBehaviourScript", "Destroy_lev9", "Destry10", "Destroy16", "Destroy17", "Destroy18",
        "Destroy19", "Destroy20", "Destroy21", "Destroy22", "Destroy23", "Destroy24", "Destroy25", "Destroy26",
        "Destroy27", "Destroy28", "Destroy29", "Destroy30",
    };

    /// <summary>
    /// Loads the prefs, builds one scene, runs a first frame and prints the screen, then handles
    /// one command per input line until input ends, and only then saves the prefs back to the same
    /// file. Returns 2 on a bad first argument, otherwise 0.
    /// </summary>
    public static int Main(string[] args)
    {
        if (args.Length < 1 || (args[0] != "garage" && args[0] != "level"))
        {
            Console.Error.WriteLine("usage: garage|level [prefs-file]");
            return 2;
        }
        string prefs = args.Length > 1 ? args[1] : "PlayerPrefs.txt";
        PlayerPrefs.Load(prefs);
        Garage garage = null;
        // Chosen once, so the loop below prints either scene the same way.
        Func<string> screen;
        if (args[0] == "garage")
        {
            garage = BuildGarage();
            screen = () => Show(garage);
        }
        else
        {
            Ingamelevel game = BuildLevel(out GameObject[] cameras, out GameObject[] controls);
            screen = () => Show(game, cameras, controls);
        }
        // This first frame gives each script whose object is active in the hierarchy its Start
        // before anything is printed.
        PlayerLoop.Frame();
        Console.WriteLine(screen());
        for (string line; (line = Console.ReadLine()) != null; )
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A click is a single word naming a public instance method declared on Garage itself,
            // so inherited members such as Invoke are not reachable; in the level scene garage is
            // null, so only wait works.
            MethodInfo click = garage == null || words.Length != 1 ? null
                : typeof(Garage).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (click != null)
            {
                click.Invoke(garage, null);
                // The frame after a click lets Update react to it before the screen is printed.
                PlayerLoop.Frame();
            }
            else if (words.Length == 2 && words[0] == "wait"
                && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0)
            {
                PlayerLoop.Wait(seconds);
            }
            else
            {
                Console.WriteLine("unknown command: " + line.Trim());
                // Skips printing the screen, as nothing has run.
                continue;
            }
            Console.WriteLine(screen());
        }
        PlayerPrefs.Save(prefs);
        return 0;
    }

    /// <summary>The garage scene: only the jeep shown, every car locked, info and load1 hidden.</summary>
    public static Garage BuildGarage()
    {
        Garage garage = new GameObject("garage").AddComponent<Garage>();
        // Each public field gets its own object named after it: GameObject fields take that
        // object, every other field a new component of the field's type. The garage script was
        // added first, so each frame reaches it before these components.
        foreach (FieldInfo field in typeof(Garage).GetFields())
        {
            GameObject part = new GameObject(field.Name);
            field.SetValue(garage, field.FieldType == typeof(GameObject) ? part : part.AddComponent(field.FieldType));
        }
        foreach (Button select in Selects(garage))
        {
            select.interactable = false;
        }
        // Skip(1) leaves the jeep, the first entry of Vehicles, as the only vehicle shown.
        foreach (GameObject vehicle in Vehicles(garage).Skip(1))
        {
            vehicle.SetActive(false);
        }
        garage.info.SetActive(false);
        garage.load1.SetActive(false);
        return garage;
    }

    /// <summary>
    /// Show and the tests count by the order of these three arrays: entry i of Selects and Buys
    /// belongs to car i + 1, and Vehicles starts with the jeep.
    /// </summary>
    public static GameObject[] Vehicles(Garage garage)
    {
        return new[] { garage.jeep, garage.car1, garage.hummer, garage.car2, garage.car3, garage.car4, garage.car5 };
    }

    public static Button[] Selects(Garage garage)
    {
        return new[] { garage.select1, garage.select2, garage.select3, garage.select4, garage.select5, garage.select6 };
    }

    public static GameObject[] Buys(Garage garage)
    {
        return new[] { garage.buycar1, garage.buycar2, garage.buycar3, garage.buycar4, garage.buycar5, garage.buycar6 };
    }

    static string Show(Garage garage)
    {
        return "vehicle: " + Names(Vehicles(garage)) + " | score: " + garage.totalscore.text
            + " | select: " + Numbers(Selects(garage).Select(select => select.interactable))
            + " | buy: " + Numbers(Buys(garage).Select(buy => buy.activeSelf))
            + " | info: " + (garage.info.activeSelf ? "shown" : "hidden")
            + " | load1: " + (garage.load1.activeSelf ? "shown" : "hidden")
            + " | scene: " + (SceneManager.requested ?? "-");
    }

    /// <summary>
    /// The in-game scene: an Ingamelevel over 24 levels, each holding a camera with its intro script;
    /// all of them share one set of driving controls, hidden at first.
    /// </summary>
    public static Ingamelevel BuildLevel(out GameObject[] cameras, out GameObject[] controls)
    {
        Ingamelevel game = new GameObject("game").AddComponent<Ingamelevel>();
        // Their names must be public fields on every intro script, since each is set by that name
        // below.
        controls = new[] { new GameObject("gas"), new GameObject("brake"), new GameObject("arrow1"), new GameObject("arrow2") };
        foreach (GameObject control in controls)
        {
            control.SetActive(false);
        }
        cameras = new GameObject[introScripts.Length];
        game.levels = new GameObject[introScripts.Length];
        for (int i = 0; i < introScripts.Length; i++)
        {
            game.levels[i] = new GameObject(introScripts[i]);
            // The camera is a child of its level, so its intro script gets Start and Update only
            // while that level is active.
            cameras[i] = new GameObject("camera", game.levels[i]);
            MonoBehaviour intro = cameras[i].AddComponent(typeof(Ingamelevel).Assembly.GetType(introScripts[i]));
            foreach (GameObject control in controls)
            {
                // All intro scripts share the same four objects.
                intro.GetType().GetField(control.name).SetValue(intro, control);
            }
        }
        return game;
    }

    static string Show(Ingamelevel game, GameObject[] cameras, GameObject[] controls)
    {
        // The level shown is the first active one.
        int shown = Array.FindIndex(game.levels, level => level.activeSelf);
        return "level: " + shown + " " + introScripts[shown] + " | camera: " + (cameras[shown].activeSelf ? "shown" : "hidden")
            + " | controls: " + Names(controls);
    }

    /// <summary>
    /// With every control hidden this prints none.
    /// </summary>
    static string Names(IEnumerable<GameObject> objects)
    {
        string names = string.Join(",", objects.Where(shown => shown.activeSelf).Select(shown => shown.name));
        return names == "" ? "none" : names;
    }

    /// <summary>
    /// One-based positions of the true flags: false,true,false,false,true,false gives 2,5.
    /// </summary>
    static string Numbers(IEnumerable<bool> flags)
    {
        string numbers = string.Join(",", flags.Select((on, i) => on ? (i + 1).ToString() : null).Where(n => n != null));
        return numbers == "" ? "none" : numbers;
    }
}
