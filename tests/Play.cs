using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the engine stand-in as the host does: loads a scene, steps frames and feeds input.
/// </summary>
public static class Play
{
    public const float Frame = 1f / 60;

    public static void Game()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("Game");
        Steps(1);
    }

    /// <summary>A scene of the test's own, built by the host as the engine would load it.</summary>
    public static void Scene(System.Action build)
    {
        Engine.Reset();
        Engine.AddScene("Test", build);
        Engine.LoadScene("Test");
    }

    /// <summary>Steps until the condition holds, for at most the given seconds.</summary>
    public static void Until(System.Func<bool> condition, float seconds = 30)
    {
        for (int i = 0; i < seconds / Frame && !condition(); i++) Engine.Step(Frame);
        Assert.True(condition());
    }

    public static float Metres { get { return MoveStage.Instance.totalMetersTraveld; } }

    public static string Points { get { return GUIEvents.instance.LableCoin.text; } }

    /// <summary>The level-end screen's text, or null while it is not shown.</summary>
    public static string EndScreen
    {
        get
        {
            QualatraLevelCompleted end = Object.FindObjectOfType<QualatraLevelCompleted>();
            return end ? end.GetComponent<UILabel>().text : null;
        }
    }

    public static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step(Frame);
    }

    public static void Seconds(float seconds)
    {
        Steps((int)System.Math.Round(seconds / Frame));
    }

    public static void Key(KeyCode key)
    {
        Input.PressKey(key);
        Steps(1);
        Input.ReleaseKey(key);
        Steps(1);
    }

    public static void Swipe(float x, float y)
    {
        Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Input.mousePosition = centre;
        Input.PressMouse(0);
        Steps(1);
        Input.mousePosition = centre + new Vector3(x, y, 0);
        Steps(1);
        Input.ReleaseMouse(0);
        Steps(1);
    }

    public static void Tap(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.PressMouse(0);
        Steps(1);
        Input.ReleaseMouse(0);
        Steps(1);
    }
}
