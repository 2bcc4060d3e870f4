/*
 * Loads the Bridge scene to check the loading screen and music. The loading test follows events in
 * time order: the runner stops using gravity and wins, its particles come on a second later, the
 * glass is destroyed, gravity returns, and Game loads at about 15 s. The music test checks that a
 * single MyAudioManager carries across loads, picks each scene's clip and obeys the MusicActive
 * and SoundsActive preferences.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The loading screen, and the music that follows the scenes.
/// </summary>
public class SceneTests
{
    [Fact]
    public void TheLoadingScreenRunsItsRunnerThroughTheGlassThenLoadsTheGame()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("Bridge");
        Play.Steps(1);
        PreScreenAnimation runner = Object.FindObjectOfType<PreScreenAnimation>();
        GlassFull glass = Object.FindObjectOfType<GlassFull>();
        Assert.Equal(new Vector3(0, -10, 0), Physics.gravity);

        Play.Until(() => !runner.GetComponent<Rigidbody>().useGravity, 3);
        float won = Time.time;
        Assert.True(runner.GetComponentInChildren<Animator>().GetBool("IsWin"));
        Play.Until(() => runner.WinPartical.activeSelf, 2);
        Assert.Equal(1, Time.time - won, 1);
        // glass tests false once destroyed, yet its GlassRoot reference still reads active and the
        // runner uses gravity again.
        Play.Until(() => !glass, 3);
        Assert.True(glass.GlassRoot.activeSelf);
        Assert.True(runner.GetComponent<Rigidbody>().useGravity);

        Play.Until(() => Application.loadedLevelName == "Game", 13);
        // Time.time counts from the reset, so Game loads about 15 s after Bridge started.
        Assert.Equal(15, Time.time, 1);
    }

    [Fact]
    public void OneManagerPlaysEachScenesMusicAndFollowsTheSettings()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("Bridge");
        Play.Steps(1);
        AudioSource music = MyAudioManager.instance.GetComponent<AudioSource>();
        Assert.Equal("menu", music.clip.name);
        Assert.True(music.isPlaying);

        // The manager outlives the load, one copy in Game, and switches to the game clip.
        Application.LoadLevel("Game");
        Play.Steps(2);
        Assert.Equal("game", music.clip.name);
        Assert.Single(Object.FindObjectsOfType(typeof(MyAudioManager)));

        AudioClip clip = new AudioClip { name = "click" };
        MyAudioManager.PayClip(clip);
        Assert.Contains(clip, music.OneShots);

        // Preferences take effect on the next frame: MusicActive 0 stops the music and keeps the
        // second click from playing, so only one one-shot is recorded; 1 starts the music again.
        PlayerPrefs.SetInt("MusicActive", 0);
        Play.Steps(1);
        Assert.False(music.isPlaying);
        MyAudioManager.PayClip(clip);
        Assert.Single(music.OneShots);
        PlayerPrefs.SetInt("MusicActive", 1);
        Play.Steps(1);
        Assert.True(music.isPlaying);

        // SoundsActive 0 silences the runner's coin sound as well.
        PlayerPrefs.SetInt("SoundsActive", 0);
        CharacterController.instance.HandelCoinCollistion(Object.FindObjectOfType<Items>());
        Assert.Empty(CharacterController.instance.GetComponent<AudioSource>().OneShots);

        // A manager that starts in a scene of its own with no clip still picks up the menu clip
        // when Bridge loads.
        Engine.AddScene("Quiet", () => new GameObject("MyAudioManager").AddComponent<AudioSource>().gameObject.AddComponent<MyAudioManager>());
        Engine.Reset();
        Engine.LoadScene("Quiet");
        Play.Steps(1);
        music = MyAudioManager.instance.GetComponent<AudioSource>();
        Application.LoadLevel("Bridge");
        Play.Steps(2);
        Assert.Equal("menu", music.clip.name);
        Assert.True(music.isPlaying);
    }
}
