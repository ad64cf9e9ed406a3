/*
 * Shared helpers that start the game, replay touches through Host and read game state for the
 * tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, from GameMain in StartScene, and plays it with a player's touches.
public static class Game
{
    public static readonly List<string> Log = new List<string>();

    public static void Start(params string[] touches)
    {
        // Clearing GameMain's private IsExist lets Host.Start create a fresh GameMain for each
        // test.
        typeof(GameMain).GetField("IsExist", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Log.Clear();
        // Routes Debug output into Log, so every test asserts on the lines of its own run.
        Debug.Output = Log.Add;
        Host.Start();
        Do(touches);
    }

    public static void Battle(string character, string mode) =>
        Start("tap StartBtn_Inter", "wait 0.1", $"tap {character}Btn_Inter", $"tap {mode}Btn_Inter", "wait 0.1");

    /// <summary>
    /// Returns each touch's host reply joined by newlines, which tests search for text such as
    /// "takes no tap".
    /// </summary>
    public static string Do(params string[] touches) => string.Join("\n", touches.Select(Host.Do));
    public static BattleFacade Facade => BattleFacade.GetInstance();
    public static Transform MainChar => Facade.GetMainChar().P_GameObject.transform;
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(go => go.name == name);
    public static int AnimatorState => MainChar.GetComponent<Animator>().GetInteger("StateIndex");
    public static float Alpha(BasePanel panel) => panel.P_CanvasGroup.alpha;
}
