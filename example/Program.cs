// The host's part that Unity and its scenes would do, and no more: it builds each scene's objects with the
// names the scripts look up, sets the fields the inspector would, runs frames and passes typed input on.
using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Loads the Menu scene, then reads one command per line from standard input until it ends.
// Commands load scenes, run frames, set the mouse, press a key, send pointer events or store prefs
// through gameScenes and the stub statics. "set" writes a component field by reflection, and
// "show" prints the scene, the watched prefs and every object's public fields.
gameScenes.Load("Menu");
string line;
while ((line = Console.ReadLine()) != null)
{
    // Extra spaces are dropped so arguments keep their places. One "" is appended so a missing
    // last argument reads as empty: "pref theme" becomes ["pref", "theme", ""] and stores an empty
    // string.
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
    switch (w[0])
    {
        case "load":
            gameScenes.Load(w[1]);
            break;
        case "frames":
            gameScenes.Frames(int.Parse(w[1]));
            break;
        case "hold":
            Input.mouseHeld = true;
            // Only x comes from the command; y is 1920 / 2 = 960 with the stub's fixed screen
            // height.
            Input.mousePosition = new Vector3(float.Parse(w[1]), Screen.height / 2, 0);
            break;
        case "release":
            Input.mouseHeld = false;
            break;
        case "key":
            // The frame runs at once because Engine.Frame resets keyDown to None at its end, so
            // only this frame's Updates see the key.
            Input.keyDown = Enum.Parse<KeyCode>(w[1]);
            Engine.Frame();
            break;
        case "down":
        case "up":
        case "exit":
            gameScenes.Pointer(w[0], w[1]);
            break;
        case "pref":
            PlayerPrefs.SetString(w[1], w[2]);
            break;
        case "set":
            // The first component with a public field of that name is used, since GetField without
            // binding flags finds public fields only. The text is then converted to the field's
            // type with the current culture.
            Component c = GameObject.Find(w[1]).GetComponents<Component>().First(c => c.GetType().GetField(w[2]) != null);
            FieldInfo field = c.GetType().GetField(w[2]);
            field.SetValue(c, Convert.ChangeType(w[3], field.FieldType));
            break;
        case "show":
            Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, {Application.targetFrameRate} fps, volume {AudioListener.volume}, ads shown {InterstitialAd.shown}");
            Console.WriteLine("prefs:" + string.Concat(new[] { "score", "highscore", "DeviceID", "plays", "theme" }.Where(PlayerPrefs.HasKey).Select(k => $" {k}={PlayerPrefs.GetString(k)}")));
            foreach (GameObject o in Engine.objects)
            {
                Console.WriteLine(o.name + string.Concat(o.GetComponents<Component>().Select(c => "\n  " + c.GetType().Name + string.Concat(c.GetType().GetFields().Select(f => $" {f.Name}={f.GetValue(c)}")))));
            }
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
    }
}

public static class gameScenes
{
    // Shared by every scene, as the project's assets are.
    public static Material mat = new Material(), stars = new Material();

    public static void Load(string name)
    {
        // The builder must be set before the frame. LoadScene only records the name, and that
        // frame clears the old objects, calls Build, then runs Start and one Update on the new
        // behaviours.
        Engine.buildScene = Build;
        SceneManager.LoadScene(name);
        Engine.Frame();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    static void Build(string name)
    {
        // Every scene gets this camera; grey 221 is the background the tests expect for the light
        // theme.
        randomColor scheme = new GameObject("Main Camera", typeof(Camera), typeof(randomColor)).GetComponent<randomColor>();
        scheme.GetComponent<Camera>().backgroundColor = new Color(221 / 255f, 221 / 255f, 221 / 255f, 1);
        scheme.mat = mat;
        scheme.stars = stars;
        if (name == "Menu")
        {
            new GameObject("Ad", typeof(startupAd));
            new GameObject("Background", typeof(Image), typeof(menuColour));
            // These fields are set right after creation, so they are in place before the frame
            // that runs the buttons' Start.
            Button("Play").gotoScene = "Game";
            Button("Sound").isSoundButton = true;
            Button("Theme").themeSwitch = true;
        }
        if (name == "Game")
        {
            new GameObject("GameControl", typeof(gameControl), typeof(AudioSource));
            new GameObject("CurrentTime", typeof(Text));
            new GameObject("CurrentScore", typeof(Text));
            new GameObject("gameGoal", typeof(ParticleSystem), typeof(ParticleSystemRenderer));
            new GameObject("Loop", typeof(loopScript), typeof(SpriteRenderer), typeof(giveColor));
        }
        if (name == "GameOver")
        {
            new GameObject("GameOver", typeof(goScore));
            new GameObject("Particles", typeof(ParticleSystem), typeof(ParticleSystemRenderer));
            new GameObject("MSG", typeof(Text));
            new GameObject("Score", typeof(Text));
            new GameObject("Highscore", typeof(Text));
            Button("Retry").gotoScene = "Game";
            Button("Menu").gotoScene = "Menu";
        }
    }

    static menuButton Button(string name)
    {
        // With RectTransform listed, the object gets no plain Transform; the button test expects a
        // press to grow this size by 12 x 8.
        GameObject button = new GameObject(name, typeof(RectTransform), typeof(Image), typeof(menuColour), typeof(menuButton));
        button.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 150);
        // The label is child 0 of the button, where the sound test reads it.
        new GameObject(name + " label", typeof(Text)).transform.SetParent(button.transform);
        return button.GetComponent<menuButton>();
    }

    // A pointer event, as Unity's event system passes it on.
    public static void Pointer(string kind, string name)
    {
        GameObject target = GameObject.Find(name);
        PointerEventData data = new PointerEventData();
        // Only the named kind's handlers run, since the other two calls get empty arrays.
        Array.ForEach(kind == "down" ? target.GetComponents<IPointerDownHandler>() : [], h => h.OnPointerDown(data));
        Array.ForEach(kind == "up" ? target.GetComponents<IPointerUpHandler>() : [], h => h.OnPointerUp(data));
        Array.ForEach(kind == "exit" ? target.GetComponents<IPointerExitHandler>() : [], h => h.OnPointerExit(data));
    }
}
