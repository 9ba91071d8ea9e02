// The start: does the engine's part for the game's scripts. It fills the build list with each
// scene's objects, their fields wired as the editor would, and plays one command a line from
// standard input: press NAME, pointer X Y, collide A B, wait S. The optional argument names the
// PlayerPrefs file.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Host.Start(args.Length > 0 ? args[0] : null);
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
    Host.Do(line);

public static class Host
{
    /// <summary>
    /// Fills the build list, reads the PlayerPrefs file (with none, they stay in memory) and loads
    /// the first scene. Indices 0-3 and 12 are menus (1 the level select); 4-11, 13 and 14 are
    /// levels 1-10.
    /// </summary>
    public static void Start(string prefsFile)
    {
        PlayerPrefs.Load(prefsFile);
        SceneManager.scenes.Clear();
        for (int i = 0; i < 15; i++)
            if (i == 1)
                SceneManager.scenes.Add(("levelselect", LevelSelect));
            else if (i < 4 || i == 12)
                SceneManager.scenes.Add((i == 0 ? "menu" : "menu" + i, () => Menu()));
            else
                SceneManager.scenes.Add(("level" + (i < 12 ? i - 3 : i - 4), Level));
        SceneManager.LoadScene("menu");
        PlayerLoop.Frame();
    }

    public static void Do(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 2 && word[0] == "press")
            Press(word[1]);
        else if (word.Length == 3 && word[0] == "pointer" && Number(word[1], out float x) && Number(word[2], out float y))
            Pointer(x, y);
        else if (word.Length == 3 && word[0] == "collide")
            Collide(word[1], word[2]);
        else if (word.Length == 2 && word[0] == "wait" && Number(word[1], out float seconds))
            PlayerLoop.Run(seconds);
        else if (word.Length > 0)
            Console.WriteLine("unknown command: " + line);
    }

    static bool Number(string word, out float value) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Clicks the button when it is shown and interactable.
    /// </summary>
    public static void Press(string name)
    {
        Button button = Find(name)?.GetComponent<Button>();
        if (button == null)
            Console.WriteLine("no button " + name);
        else if (button.gameObject.activeSelf && button.interactable)
            button.onClick();
        else
            Console.WriteLine(name + " can't be pressed now");
    }

    /// <summary>
    /// Moves the pointer to the screen pixel and runs one frame.
    /// </summary>
    public static void Pointer(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y);
        PlayerLoop.Frame();
    }

    public static void Collide(string a, string b)
    {
        GameObject first = Find(a), second = Find(b);
        if (first == null || second == null)
            Console.WriteLine("no object " + (first == null ? a : b));
        else
            PlayerLoop.Collide(first, second);
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static Button AddButton(string name, Action click)
    {
        Button button = Add<Button>(name);
        button.onClick = click;
        return button;
    }

    /// <summary>
    /// A box collider of the given size, in world units, at the given place.
    /// </summary>
    static GameObject AddBox(string name, string tag, float x, float y, float width, float height)
    {
        GameObject box = new GameObject(name) { tag = tag };
        box.transform.position = new Vector3(x, y);
        box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// What every scene holds: the loading screen with its reset, the music and the mute buttons.
    /// The mute button also hides itself and shows unmute, and unmute the reverse.
    /// </summary>
    static reset Common(params AudioSource[] sounds)
    {
        reset reset = Add<reset>("reset");
        reset.loadingscreen = new GameObject("loadingscreen");
        reset.progresstext = Add<Text>("progresstext");
        reset.slider = Add<Slider>("slider");
        enablesound sound = Add<enablesound>("sound");
        sound.audi = sounds.Prepend(Add<AudioSource>("music")).ToArray();
        sound.mute = AddButton("mute", () => { sound.setmute(); sound.mute.SetActive(false); sound.unmute.SetActive(true); }).gameObject;
        sound.unmute = AddButton("unmute", () => { sound.setunmute(); sound.unmute.SetActive(false); sound.mute.SetActive(true); }).gameObject;
        return reset;
    }

    static reset Menu()
    {
        reset reset = Common();
        AddButton("play", () => reset.LoadLevelPlay(1));
        AddButton("video", Add<loadurl>("loadurl").loadurlx);
        AddButton("quit", reset.Quit);
        return reset;
    }

    static void LevelSelect()
    {
        reset reset = Menu();
        openlevels levels = Add<openlevels>("openlevels");
        for (int n = 1; n <= 10; n++)
        {
            int index = n <= 8 ? n + 3 : n + 4;
            Button button = AddButton("level" + n, () => reset.LoadLevelPlay(index));
            if (n > 1)
            {
                typeof(openlevels).GetField("level" + n).SetValue(levels, button);
                typeof(openlevels).GetField("level" + n + "text").SetValue(levels, Add<Text>("level" + n + "text"));
            }
        }
        AddButton("back", () => reset.LoadLevelPlay(0));
    }

    /// <summary>
    /// A level on a screen 10 units high: the weight hangs from the rope above the enemy, three ants
    /// stand about and the boundary lies below the screen.
    /// </summary>
    static void Level()
    {
        GameObject camera = new GameObject("camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<antcrusher>();
        GameObject link = new GameObject("link") { tag = "link" };
        GameObject weight = AddBox("weight", "weight", 0, 2, 1, 1);
        weight.AddComponent<Rigidbody2D>();
        rope rope = Add<rope>("rope");
        rope.link = link.AddComponent<Rigidbody2D>();
        rope.cherry = weight.AddComponent<weightscript>();
        for (int n = 1; n <= 3; n++)
            AddBox("ant" + n, "link", n == 2 ? 3 : -3, n == 3 ? 2 : -2, .6f, .6f);
        Text score = Add<Text>("Score"), notification = Add<Text>("Notification");
        GameObject panel = new GameObject("Notificationpanel");
        panel.SetActive(false);
        AudioSource gmover = Add<AudioSource>("gmover");
        enemy enemy = AddBox("enemy", "Untagged", 0, -4, 2, 1).AddComponent<enemy>();
        (enemy.Score, enemy.Notification, enemy.Notificationpanel, enemy.gmover) = (score, notification, panel, gmover);
        gameover boundary = AddBox("boundary", "Untagged", 0, -6, 20, 1).AddComponent<gameover>();
        (boundary.Notification, boundary.Notificationpanel, boundary.gmover) = (notification, panel, gmover);
        reset reset = Common(gmover);
        AddButton("restart", reset.Reloadlevel);
        AddButton("menu", () => reset.LoadLevelPlay(1));
    }
}
