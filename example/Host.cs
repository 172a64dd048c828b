// The host's part, in place of the Unity player: it builds each scene as the editor laid it out,
// runs frames on the stand-in in stubs/UnityEngine and takes the player's input as typed commands.
// The game's own logic stays in src/.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The scene's script, whose Button fields and inspector handlers a click reaches.</summary>
    static MonoBehaviour script;

    static Host()
    {
        SceneManager.sceneLoaded += build;
    }

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                run(line);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
        }
    }

    /// <summary>Launches the game: the screen, the data folder, then the first scene.</summary>
    public static void start()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ballmaze");
        Application.persistentDataPath = Directory.CreateDirectory(data).FullName;
        SceneManager.LoadScene("SpleshScene");
        Player.Frame(0);
    }

    /// <summary>One typed command; see the README.</summary>
    public static void run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                // Frames of 0.02 s, which Time.timeScale scales as in Unity.
                for (int i = (int)Math.Round(number(words[1]) / 0.02f); i > 0; i--)
                {
                    Player.Frame(0.02f);
                }
                break;
            case "click":
                click(words[1], words.ElementAtOrDefault(2));
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "tilt":
                Input.acceleration = new Vector3(number(words[1]), number(words[2]), 0);
                break;
            case "goal":
                GameObject.Find("goal").SendMessage("OnTriggerEnter", GameObject.Find("Sphere").GetComponent<Collider>());
                break;
            case "show":
                show();
                break;
            default:
                Console.Error.WriteLine("unknown command: " + line);
                break;
        }
    }

    static float number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>A touch: a Button field of the scene's script, or a handler that its inspector wires.</summary>
    static void click(string name, string arg)
    {
        MethodInfo handler = script.GetType().GetMethod(name);
        if (script.GetType().GetField(name)?.GetValue(script) is Button button)
        {
            button.onClick.Invoke();
        }
        else if (handler != null && handler.ReturnType == typeof(void))
        {
            handler.Invoke(script, BindingFlags.DoNotWrapExceptions, null, handler.GetParameters().Length == 0 ? null : new object[] { arg }, null);
        }
        else
        {
            Console.Error.WriteLine("no button or handler " + name + " in " + SceneManager.GetActiveScene().name);
        }
    }

    static void show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " timeScale " + Time.timeScale + " music " + PlayerPrefs.GetInt("music")
            + " sound " + PlayerPrefs.GetInt("sound") + " level " + PlayerPrefs.GetString("level"));
        foreach (GameObject o in Player.Objects())
        {
            Console.WriteLine("  " + o.name + " " + o.transform.position + " " + o.transform.eulerAngles + string.Concat(o.GetComponents<Component>().Select(c => c switch
            {
                Text t => " text \"" + t.text + "\"",
                Image i => " sprite " + i.sprite?.name,
                AudioSource a => " mute " + a.mute + " plays " + a.plays,
                Rigidbody r => " velocity " + r.velocity,
                GUITexture g => " enabled " + g.enabled,
                _ => ""
            })));
        }
    }

    /// <summary>Each scene as the editor laid it out; a scene not named here is not built.</summary>
    static void build(Scene scene)
    {
        switch (scene.name)
        {
            case "SpleshScene":
                script = new GameObject("SpleshScene").AddComponent<SpleshScene>();
                break;
            case "StartScene":
                buildstart();
                break;
            case "LevelScene":
                sound("btnsound");
                script = new GameObject("LevelScene").AddComponent<LevelScene>();
                break;
            case "PlayScene":
                buildplay();
                break;
        }
    }

    static void buildstart()
    {
        sound("bgsound");
        sound("btnsound");
        GameObject menu = new GameObject("StartScene");
        menu.AddComponent<GUITexture>().enabled = false;
        StartScene start = menu.AddComponent<StartScene>();
        start.settingview = panel("settingview");
        start.exitview = panel("exitview");
        start.ourappview = panel("ourappview");
        inspect(start);
        start.btnsvsound.onClick.AddListener(start.btnsoundaction);
        start.btnsvmusic.onClick.AddListener(start.btnmusicaction);
        script = start;
    }

    static void buildplay()
    {
        foreach (string name in new[] { "btnsound", "gamecompletesound", "gameoversound", "starsound" })
        {
            sound(name);
        }
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>().orthographicSize = 5;
        camera.transform.position = new Vector3(0, 10, 0);
        Play play = new GameObject("Play").AddComponent<Play>();
        play.BgQuad = new GameObject("Quad");
        play.sphere = new GameObject("Sphere");
        play.sphere.AddComponent<Rigidbody>();
        play.sphere.AddComponent<Collider>();
        play.exitview = panel("exitview").AddComponent<Image>();
        play.paeuseview = panel("paeuseview").AddComponent<Image>();
        play.gameoverview = panel("gameoverview").AddComponent<Image>();
        play.level_txt = new GameObject("level_txt").AddComponent<Text>();
        play.timer1 = new GameObject("timer1").AddComponent<Text>();
        // Prefabs are assets, kept out of the running scene under an inactive holder.
        GameObject prefabs = panel("prefabs");
        play.blackwall = child("blackwall", prefabs).AddComponent<BoxCollider>().gameObject;
        play.redwall = child("redwall", prefabs).AddComponent<BoxCollider>().gameObject;
        play.level = Enumerable.Range(1, 25).Select(n => level(n, prefabs)).ToArray<UnityEngine.Object>();
        inspect(play);
        play.btnpvsound.onClick.AddListener(play.btnsoundaction);
        play.btnpvmusic.onClick.AddListener(play.btnmusicaction);
        script = play;
    }

    /// <summary>A level prefab: its goal, and the obstacles that Play moves by name.</summary>
    static GameObject level(int number, GameObject prefabs)
    {
        GameObject level = child("level" + number, prefabs);
        GameObject goal = child("goal", level);
        goal.AddComponent<BoxCollider>();
        goal.AddComponent<GameFinish>();
        for (int i = 1; i <= 4 && number == 20; i++)
        {
            child("20round" + i, level);
        }
        for (int i = 1; i <= 3 && number == 22; i++)
        {
            child("19round" + i, level);
        }
        // Boxes 17 to 28, each at the inner x that Play steers it back to.
        float[] inner = { -1.55f, -0.55f, 1.55f, 0.55f, 0.55f, 1.55f, -1.55f, -0.55f, -0.55f, 0.55f, 0.55f, -0.55f };
        for (int i = 0; i < inner.Length && number == 21; i++)
        {
            child("box1 (" + (17 + i) + ")", level).transform.position = new Vector3(inner[i], 0.3f, 3 - i * 0.5f);
        }
        return level;
    }

    /// <summary>The inspector's part: a Button on its own object, with an Image, for each Button field; a blank named Sprite for each Sprite field.</summary>
    static void inspect(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.FieldType == typeof(Button))
            {
                GameObject button = new GameObject(field.Name);
                button.AddComponent<Image>();
                field.SetValue(script, button.AddComponent<Button>());
            }
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(script, new Sprite(field.Name));
            }
        }
    }

    static void sound(string name)
    {
        new GameObject(name).AddComponent<AudioSource>();
    }

    static GameObject panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static GameObject child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
