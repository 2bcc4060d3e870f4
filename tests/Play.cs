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

    public static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step(Frame);
    }

    public static void Seconds(float seconds)
    {
        Steps((int)(seconds / Frame));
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
