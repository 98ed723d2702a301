// The engine's part: builds the two levels and runs frames on typed commands.
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Both level builders are stored by name. Application.LoadLevel only records the name, and the
    /// builder runs at the end of the next frame, after the scene is cleared.
    /// </summary>
    public static void register()
    {
        Application.levels["MainMenu"] = mainMenuLevel;
        Application.levels["GamePlay"] = gamePlayLevel;
    }

    /// <summary>
    /// Every object sits on the screen's centre column at x 240, so clicks from the example and the
    /// tests differ only in y. An inactive object is left out of frames, Find and the printed
    /// state.
    /// </summary>
    static GameObject make(string name, float y, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(240, y, 0);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    static T add<T>(string name, float y, GameObject parent = null) where T : Component, new() =>
        make(name, y, parent).AddComponent<T>();

    /// <summary>
    /// Gives a 200 by 80 box, so a click hits this button within 40 pixels of its y. The menu
    /// buttons at 500, 400 and 300 therefore never overlap.
    /// </summary>
    static void button(string name, float y, GameObject parent = null) =>
        add<Collider>(name, y, parent).size = new Vector3(200, 80, 0);

    static void mainMenuLevel()
    {
        add<ADS>("ADS", 0);
        var menu = add<mainMenu>("Menu", 700);
        menu.cam = add<Camera>("Main Camera", 400);
        menu.url = "https://example.com";
        menu.playMaterial = new Material();
        menu.playTex = new Texture();
        menu.loading = new Texture();
        button("play", 500);
        button("more", 400);
        button("exit", 300);
    }

    static void gamePlayLevel()
    {
        add<ADS>("ADS", 0);
        add<Camera>("Main Camera", 400);
        var game = add<GameController>("GameController", 400);
        game.UiCam = add<Camera>("UI Camera", 400);
        // The templates start inactive, so they take no part in frames and are neither found nor
        // printed.
        game.objects = new[] { make("Rock", 800, null, false), make("Bird", 800, null, false) };
        game.preloadParticles = new[] { make("Sparks", 800, null, false) };
        add<staticSpeed>("Speed", 0);
        add<TextMesh>("Score", 760).gameObject.AddComponent<scoreDisplayer>().incrementSpeed = 25;
        // The end menu starts inactive and is shown by player.OnTriggerEnter through gameOver.
        var end = make("End Menu", 400, null, false);
        var endMenu = end.AddComponent<gameEndMenu>();
        endMenu.bestScoreTxtMesh = add<TextMesh>("Best", 650, end);
        endMenu.currentScoreTxtMesh = add<TextMesh>("Height", 600, end);
        button("play", 450, end);
        button("Menu", 350, end);
        button("leaderboard", 250, end);
        add<player>("Player", 100).gameOver = end;
    }

    static void Main()
    {
        register();
        Application.LoadLevel("MainMenu");
        // A zero-length frame builds the queued MainMenu at its end. Its scripts then start on the
        // first typed command.
        Application.frame(0);
        string line;
        while (!Application.hasQuit && (line = System.Console.ReadLine()) != null)
        {
            var w = line.Split(' ');
            if (w[0] == "click")
                Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
            if (w[0] == "hit")
                GameObject.Find("Player")?.SendMessage("OnTriggerEnter");
            Application.frame(0.02f, w[0] == "click" ? new[] { KeyCode.Mouse0 } : w[0] == "key" ? new[] { System.Enum.Parse<KeyCode>(w[1]) } : new KeyCode[0]);
            // Starts at 1 because the frame above already ran one: "wait 1" gives 1 + 49 = 50
            // frames, one second.
            for (int i = 1; w[0] == "wait" && i < float.Parse(w[1]) * 50; i++)
                Application.frame(0.02f);
            // Each command prints the level, the scroll speed and each printed object's name,
            // position and text, if it has any.
            line = $"{Application.loadedLevelName}  speed {staticSpeed.scrollingSpeed.y:0.###}";
            foreach (var g in GameObject.liveObjects)
                if (g.GetComponent<Camera>() == null && g.name != "ADS")
                    line += $"  | {g.name} {g.transform.position.x},{g.transform.position.y} {g.GetComponent<TextMesh>()?.text}";
            System.Console.WriteLine(line);
        }
    }
}
