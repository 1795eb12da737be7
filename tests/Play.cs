using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes from a fresh start: empty prefs, seeded Random, scene "Main".</summary>
static class Play {
    public static void Start(params (string key, int value)[] prefs) {
        Engine.Reset();
        GameController.gamePaused = true;
        PlayerController.totalPlayer = 0;
        PlayGamesPlatform.Instance.scores.Clear();
        foreach (var (key, value) in prefs) {
            PlayerPrefs.SetInt(key, value);
        }
        Scenes.Register();
        Engine.Load("Main");
    }

    public static GameController Classic(params (string key, int value)[] prefs) {
        Start(prefs);
        Engine.Click("Classic");
        return All<GameController>()[0];
    }

    public static T Get<T>(string name) {
        return Engine.Find(name).GetComponent<T>();
    }

    public static T[] All<T>() {
        return Engine.Objects().Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    /// <summary>Runs until a T is in play and has started, and returns it.</summary>
    public static T Await<T>() {
        for (int i = 0; i < 5000 && All<T>().Length == 0; i++) {
            Engine.Frame();
        }
        Engine.Frame();
        return All<T>()[0];
    }

    /// <summary>Puts a ship's shot, fired by that player, on the target for a frame.</summary>
    public static void Shoot(Component target, int playerId = 0) {
        var shot = UnityEngine.Object.Instantiate(All<PlayerShoot>()[0].shot, target.transform.position, Quaternion.identity);
        shot.GetComponent<Shot>().playerId = playerId;
        Engine.Frame();
    }

    public static string Output(Action act) {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try {
            act();
        } finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
