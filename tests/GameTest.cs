using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test launches the game through the example, as a fresh install, and plays it by typed commands.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.acceleration = Vector3.zero;
        Host.start();
    }

    protected static string scene => SceneManager.GetActiveScene().name;

    protected static void run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.run(line);
        }
    }

    protected static T get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>From the splash through the menus into that level, up to the frame that loads it.</summary>
    protected static void level(string number)
    {
        Host.start();
        run("wait 2.1", "click play", "wait 0.6", "click btnlevelaction " + number);
        for (int frame = 0; frame < 50 && scene != "PlayScene"; frame++)
        {
            run("wait 0.02");
        }
    }
}
