/*
 * Drives both levels through the stub engine in 0.02 s frames and checks the menu buttons,
 * spawning, score, scroll speed and end menu. Every test loads its level first, which clears the
 * scene, then steps frames with run, click and hit. click holds Mouse0 for one frame with the
 * mouse on the button column at x 240. hit sends OnTriggerEnter to the live player and then runs
 * one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so all tests stay in this one class.
public class GameTests
{
    /// <summary>
    /// Registers the level builders once, before any test runs.
    /// </summary>
    static GameTests() => Program.register();

    /// <summary>
    /// Runs two frames: the first builds the queued level at its end, and the second starts its
    /// scripts.
    /// </summary>
    static void load(string level)
    {
        Application.LoadLevel(level);
        run(0.04f);
    }

    static void run(float seconds, params KeyCode[] keys)
    {
        // Runs one 0.02 s frame per step, rounded up: run(1) is 50 frames and run(0.02f) is one.
        for (int i = 0; i < seconds * 50; i++)
            Application.frame(0.02f, keys);
    }

    static void click(float y)
    {
        Input.mousePosition = new Vector3(240, y, 0);
        run(0.02f, KeyCode.Mouse0);
    }

    static void hit()
    {
        GameObject.Find("Player").SendMessage("OnTriggerEnter");
        run(0.02f);
    }

    static string text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

    [Fact]
    public void menuButtons()
    {
        load("MainMenu");
        var menu = GameObject.Find("Menu").GetComponent<mainMenu>();
        Assert.Same(menu.playTex, menu.playMaterial.mainTexture);
        // Exit is at y 300 and play at 500; each button takes clicks within 40 pixels of its y.
        click(300);
        Assert.True(Application.hasQuit);
        click(500);
        Assert.Same(menu.loading, menu.playMaterial.mainTexture);
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void spawning()
    {
        load("GamePlay");
        var game = GameObject.Find("GameController");
        var uiCam = game.GetComponent<GameController>().UiCam;
        run(7.1f);
        Assert.Equal(2, GameObject.liveObjects.Count(g => g.transform.parent == game.transform));
        hit();
        run(3.5f);
        Assert.Equal(-100, uiCam.depth);
        Assert.Null(GameObject.Find("GameController"));
    }

    [Fact]
    public void score()
    {
        load("GamePlay");
        run(0.97f);
        Assert.Equal("25", text("Score"));
        hit();
        run(7);
        Assert.Equal(25, scoreDisplayer.score, 0);
        Assert.Null(GameObject.Find("Score"));
    }

    [Fact]
    public void speed()
    {
        load("GamePlay");
        run(2);
        hit();
        run(1);
        Assert.Equal(-30.1, staticSpeed.scrollingSpeed.y, 2);
    }

    [Fact]
    public void speedStopsAtSixty()
    {
        load("GamePlay");
        staticSpeed.scrollingSpeed = new Vector3(0, -59.99f, 0);
        run(1);
        Assert.Equal(-60, staticSpeed.scrollingSpeed.y, 2);
    }

    [Fact]
    public void endMenu()
    {
        // PlayerPrefs stays in a static dictionary across tests, so the best score is zeroed
        // first.
        PlayerPrefs.SetFloat("GamePlaybestScore", 0);
        load("GamePlay");
        run(1.97f);
        hit();
        Assert.Equal("best    :  50", text("Best"));
        Assert.Equal("Height :  50", text("Height"));
        Assert.Equal(50, PlayerPrefs.GetFloat("GamePlaybestScore"), 0);
        run(0.02f, KeyCode.Space);
        run(0.02f);
        hit();
        Assert.Equal("best    :  50", text("Best"));
        Assert.Equal("Height :  1", text("Height"));
        // The end menu's Menu button sits at y 350.
        click(350);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
