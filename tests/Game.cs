using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What every test starts from: no objects, no prefs, a fixed random seed, the game's build list,
/// and a scene builder that builds levels as the example does and records every scene asked for.
/// </summary>
public abstract class Game
{
    protected readonly List<string> Asked = new List<string>();
    protected readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();

    protected Game()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Random.InitState(7);
        Engine.Scenes = new List<string>(LevelScene.BuildList);
        Engine.SceneBuilder = name =>
        {
            Asked.Add(name);
            if (Scenes.TryGetValue(name, out System.Action build)) build();
            else if (name.StartsWith("GameScene")) LevelScene.Build(name);
        };
    }

    /// <summary>A tap that sends a light dino from the cannon into the boss's head.</summary>
    protected static readonly Vector2 Head = new Vector2(6f, 2f);

    /// <summary>Plays the level scene at that level until the countdown is over.</summary>
    protected void Play(string scene, int level)
    {
        PlayerPrefs.SetInt("Level", level);
        Load(scene);
        Engine.Run(4.5f);
    }

    /// <summary>Taps there, once a second.</summary>
    protected static void Shoot(Vector2 at, int times)
    {
        for (int i = 0; i < times; i++)
        {
            Engine.Tap(at);
            Engine.Run(1f);
        }
    }

    /// <summary>Loads the scene as the game does and runs the frame that builds it.</summary>
    protected void Load(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static GameObject New(string name, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }
}
