// The host's part, in place of Unity's player: builds the start scene as the game's scene file holds it,
// runs the frame loop on the stand-in, feeds the input commands and shows what the screen holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Runner
{
    /// <summary>
    /// The screen size given to Host; ScreenPoint and Screen's inventory lines flip y against
    /// Height, so script coordinates have their origin at the top left.
    /// </summary>
    public const int Width = 320, Height = 200;
    readonly TextWriter output;
    /// <summary>
    /// The texts printed as of the last frame, by Texts key; ReportChanges compares against it so
    /// only new or changed texts are printed.
    /// </summary>
    readonly Dictionary<string, string> shown = new Dictionary<string, string>();
    public bool Quit => Host.QuitRequested;

    public Runner(TextWriter output, string persistentDataPath = null)
    {
        this.output = output;
        // Host.Reset comes first: it empties the scene, time, input and cached assets before the
        // screen size, folders and game statics are set for a fresh start.
        Host.Reset();
        Host.ScreenWidth = Width;
        Host.ScreenHeight = Height;
        Host.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        Host.DataPath = Path.Combine(Path.GetTempPath(), "fester-player", "Assets");
        Host.PersistentDataPath = persistentDataPath ?? Path.Combine(Path.GetTempPath(), "fester-player");
        // Created up front so save files can be written on the first try.
        Directory.CreateDirectory(Host.PersistentDataPath);
        ResetGameStatics();
    }

    // The game's statics outlive a scene in one process (tests start the game many times): put back the values a fresh start has.
    static Dictionary<FieldInfo, object> initialStatics;

    /// <summary>
    /// The first call snapshots the game assembly's static fields and then writes them straight
    /// back; every later call writes the snapshot back. Arrays are cloned both when captured and
    /// when restored, so element changes made during a run reach neither the snapshot nor the next
    /// run; other values go back as the same reference.
    /// </summary>
    static void ResetGameStatics()
    {
        if (initialStatics == null)
        {
            initialStatics = new Dictionary<FieldInfo, object>();
            // Open generic type definitions are skipped: their static fields can't be read.
            foreach (Type type in typeof(MainMenuController).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
            {
                // Forces the static constructor, so the snapshot holds what the initializers set
                // and not just default values.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Const and readonly fields are left out; they are not written back.
                    if (!field.IsLiteral && !field.IsInitOnly)
                        initialStatics[field] = field.GetValue(null) is Array a ? a.Clone() : field.GetValue(null);
                }
            }
        }
        foreach (var field in initialStatics)
            field.Key.SetValue(null, field.Value is Array a ? a.Clone() : field.Value);
    }

    /// <summary>
    /// Both load from the scene folder under Host.ResourcesRoot and cast the result to the asked
    /// type.
    /// </summary>
    static Texture2D Blank(string name) => (Texture2D)Resources.Load("scene/" + name, typeof(Texture2D));
    static AudioClip Sound(string name) => (AudioClip)Resources.Load("scene/" + name, typeof(AudioClip));

    // The start scene: what Unity's scene file holds at the root.
    public void StartScene()
    {
        new GameObject("IOManager").AddComponent<IOManager>();
        new GameObject("TheGameObjects");
        GameObject audio = new GameObject("Audio");
        audio.AddComponent<AudioSource>();
        Audio music = audio.AddComponent<Audio>();
        // Every file under Resources/Audio/Effects, sorted by path so an index into _audio names
        // the same clip on every run, and loaded by its name without extension.
        music._audio = Directory.GetFiles(Path.Combine(Host.ResourcesRoot, "Audio", "Effects")).OrderBy(f => f)
            .Select(f => (AudioClip)Resources.Load("Audio/Effects/" + Path.GetFileNameWithoutExtension(f), typeof(AudioClip))).ToArray();
        new GameObject("AudioEffects").AddComponent<AudioSource>();
        new GameObject("RenderOrderManager").AddComponent<RenderOrderManager>();

        GameObject menu = new GameObject("MainMenu");
        menu.SetActive(false);
        // This tag lets Camera.main find this camera; Screen maps the inventory's positions
        // through it.
        menu.tag = "MainCamera";
        menu.AddComponent<Camera>();
        menu.AddComponent<AudioSource>();
        menu.AddComponent<AudioListener>();
        MainMenuController controller = menu.AddComponent<MainMenuController>();
        foreach (string texture in new[] { "backgroundTexture", "blackPixel", "whitePixel", "publisherLogo", "developerLogo",
                     "buttons", "buttonTexts", "tutorialTexts", "loadingTexture", "menuCursor", "boxPixel" })
        {
            // Each name must be a public field of MainMenuController, or GetField gives null and
            // this line throws.
            typeof(MainMenuController).GetField(texture).SetValue(controller, Blank(texture));
        }
        controller.menuSkin = (GUISkin)Resources.Load("scene/menuSkin", typeof(GUISkin));
        controller.sfxButtonNormal = Sound("sfxButtonNormal");
        controller.sfxButtonScroll = Sound("sfxButtonScroll");
        controller.sfxButtonError = Sound("sfxButtonError");
        controller.sfxButtonBack = Sound("sfxButtonBack");
        controller.logoAppear = Sound("logoAppear");
        // Finds the AudioEffects object created earlier in this method.
        controller.sfxSource = GameObject.Find("AudioEffects").GetComponent<AudioSource>();
        menu.SetActive(true);
    }

    // The picture converter's scene in place of the game's: PictureConverter with the PNG pictures of a folder
    // (each named after its file); Application.dataPath is set so that it writes into <output>/convertedImages.
    public void StartConverter(string pictures, string output)
    {
        string resources = Host.ResourcesRoot;
        // ResourcesRoot points at the pictures folder only while they load, so each texture is
        // loaded by its file name; the game's root is put back afterwards.
        Host.ResourcesRoot = pictures;
        Texture2D[] textures = Directory.GetFiles(pictures, "*.png")
            .Select(f => (Texture2D)Resources.Load(Path.GetFileNameWithoutExtension(f), typeof(Texture2D))).ToArray();
        Host.ResourcesRoot = resources;
        Host.DataPath = Path.Combine(output, "Assets");
        // The converter writes into the convertedImages folder beside the Assets folder set as
        // DataPath.
        Directory.CreateDirectory(Path.Combine(output, "convertedImages"));
        GameObject converter = new GameObject("PictureConverter");
        // Kept inactive until the textures are set, so the converter's Awake and OnEnable see
        // them.
        converter.SetActive(false);
        converter.AddComponent<PictureConverter>().textures = textures;
        converter.SetActive(true);
    }

    public void Frames(int count)
    {
        // Stops early once the game has asked to quit; after each frame, the texts that changed
        // are printed.
        for (int i = 0; i < count && !Quit; i++)
        {
            Host.Step();
            ReportChanges();
        }
    }

    /// <summary>
    /// Script coordinates run from the top left, and Unity's from the bottom left. Example: "10 50"
    /// becomes (10, 150, 0) on the 200-pixel-high screen. Invariant parsing reads "1.5" the same in
    /// every locale.
    /// </summary>
    static Vector3 ScreenPoint(string x, string y) =>
        new Vector3(float.Parse(x, CultureInfo.InvariantCulture), Height - float.Parse(y, CultureInfo.InvariantCulture), 0);

    /// <summary>
    /// These names are sent as KeyCodes, ignoring case; any other name in a key or button command
    /// goes to Host.Press as a named button.
    /// </summary>
    static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>(StringComparer.OrdinalIgnoreCase)
    {
        { "P", KeyCode.P }, { "Y", KeyCode.Y }, { "G", KeyCode.G }, { "I", KeyCode.I }, { "J", KeyCode.J },
    };

    // One input command; false once the program should end.
    public bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line or a line starting with # does nothing and costs no frame.
        if (words.Length == 0 || words[0].StartsWith("#")) return !Quit;
        switch (words[0].ToLowerInvariant())
        {
            case "wait":
                // "wait" alone runs one frame; a count that is not a number makes int.Parse throw.
                Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
                break;
            case "move":
                Vector3 to = ScreenPoint(words[1], words[2]);
                Host.SetMouse(to.x, to.y);
                Frames(1);
                break;
            case "click":
            case "rclick":
                // click presses the left mouse button (Mouse0), rclick the right one (Mouse1).
                string button = words[0] == "click" ? "Mouse0" : "Mouse1";
                Vector3 at = ScreenPoint(words[1], words[2]);
                if (Input.mousePosition != at)
                {
                    // A hand's mouse is over the spot for a frame before it presses: the game reads what is under it then.
                    Host.SetMouse(at.x, at.y);
                    Frames(1);
                }
                // The press and the release fall in separate frames, so the game sees the button
                // go down in one frame and come up in the next.
                Host.Press(button);
                Frames(1);
                Host.Release(button);
                Frames(1);
                break;
            case "key":
            case "button":
                if (keys.TryGetValue(words[1], out KeyCode key))
                {
                    Host.PressKey(key);
                    Frames(1);
                    Host.ReleaseKey(key);
                }
                else
                {
                    Host.Press(words[1]);
                    // Unity's Return key also puts "\n" into Input.inputString (a typed save name ends there).
                    if (words[1].Equals("Enter", StringComparison.OrdinalIgnoreCase)) Host.Type("\n");
                    Frames(1);
                    Host.Release(words[1]);
                }
                Frames(1);
                break;
            case "type":
                // Everything after the command word, with its inner spaces kept. Example: "type
                // my save" types "my save".
                Host.Type(line.Trim().Substring(4).TrimStart());
                Frames(1);
                break;
            case "screen":
                // Prints the current state without running a frame.
                output.Write(Screen());
                break;
            case "quit":
                return false;
            default:
                // An unknown command is reported and the script goes on.
                output.WriteLine("unknown command: " + line.Trim());
                break;
        }
        return !Quit;
    }

    /// <summary>
    /// Reads until the input ends, a quit command comes, or the game asks to quit.
    /// </summary>
    public void RunScript(TextReader script)
    {
        string line;
        while ((line = script.ReadLine()) != null)
        {
            if (!Run(line)) break;
        }
    }

    // The texts the screen shows now: speech, the action line, dialog options, menu and GUI labels.
    IEnumerable<KeyValuePair<string, string>> Texts()
    {
        var named = new Dictionary<string, int>();
        // Only active objects, depth first, so texts sharing a name are numbered in hierarchy
        // order.
        foreach (GameObject go in Host.AllObjects(true))
        {
            exSpriteFont font = go.GetComponent<exSpriteFont>();
            // A text counts only while its font is enabled, its renderer is missing or enabled,
            // and it is not empty.
            if (font != null && font.enabled && (font.renderer == null || font.renderer.enabled) && !string.IsNullOrEmpty(font.text))
            {
                // Texts of one name (a dialog's option lines) each keep their own key: "name|2", "name|3", ...
                named[go.name] = named.TryGetValue(go.name, out int k) ? k + 1 : 1;
                yield return new KeyValuePair<string, string>(named[go.name] == 1 ? go.name : go.name + "|" + named[go.name], font.text);
            }
        }
        int n = 0;
        foreach (var draw in Host.Draws)
        {
            if (!string.IsNullOrEmpty(draw.Text))
                yield return new KeyValuePair<string, string>(draw.Kind + "#" + n++, draw.Text);
        }
    }

    void ReportChanges()
    {
        var now = new Dictionary<string, string>();
        foreach (var text in Texts()) now[text.Key] = text.Value;
        foreach (var text in now)
        {
            // A GUI label that repeats a text already shown (the action line, a bubble) is not printed twice.
            bool repeat = text.Key.Contains('#') && now.Any(t => !t.Key.Contains('#') && t.Value == text.Value);
            // Printed when the key is new or its text changed. Example: a bubble that still says
            // "Hello" in the next frame is not printed again.
            if (!repeat && (!shown.TryGetValue(text.Key, out string before) || before != text.Value))
                output.WriteLine(Label(text.Key) + text.Value.Replace("\n", " / "));
        }
        // Replaced by this frame's texts, so a text that disappears and later comes back is
        // printed again.
        shown.Clear();
        foreach (var text in now) shown[text.Key] = text.Value;
    }

    /// <summary>
    /// GUI texts print with "&gt; "; the others print with their name, dropping the counter.
    /// Example: "Option|2" gives "Option: ".
    /// </summary>
    static string Label(string key) => key.Contains('#') ? "> " : key.Split('|')[0] + ": ";

    public string Screen()
    {
        var s = new StringWriter();
        MainMenuController menu = MainMenuController.instance;
        if (menu != null && menu.gameObject.activeInHierarchy)
        {
            // The menu's private fields are read by reflection; GetField gives null if one of
            // these names is missing, and the call then throws.
            object state = typeof(MainMenuController).GetField("currentState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
            object page = typeof(MainMenuController).GetField("tutorialState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
            s.WriteLine("menu: " + state + ("Tutorial".Equals(state) ? " page " + page : ""));
        }
        GameObject rooms = GameObject.Find("Rooms");
        // The room line appears only while an active object named Rooms exists.
        if (rooms != null)
            s.WriteLine("room: " + RoomManager.ActiveRoom);
        // Every draw of the last frame, including those without text.
        foreach (var draw in Host.Draws)
            s.WriteLine(string.Format(CultureInfo.InvariantCulture, "draw {0} {1} at {2},{3} size {4}x{5}{6}", draw.Kind, draw.Texture ?? "",
                draw.Rect.x, draw.Rect.y, draw.Rect.width, draw.Rect.height, string.IsNullOrEmpty(draw.Text) ? "" : " \"" + draw.Text + "\""));
        // Only object texts: GUI texts already appear in the draw lines.
        foreach (var text in Texts().Where(t => !t.Key.Contains('#')))
            s.WriteLine("text " + Label(text.Key) + text.Value.Replace("\n", " / "));
        foreach (GameObject go in Host.AllObjects(true))
        {
            Character c = go.GetComponent<Character>();
            if (c != null && c.renderer != null && c.renderer.enabled)
                s.WriteLine("character " + go.name + " at " + c.X + "," + c.Y);
            Object_o o = go.GetComponent<Object_o>();
            if (o != null && o.Visible)
                s.WriteLine("object " + go.name + " at " + o.X + "," + o.Y);
        }
        // The inventory grid: the item each shown slot holds (the active one marked) and the scroll arrows, at their middle.
        var grid = new List<(int, string)>();
        foreach (GameObject go in Host.AllObjects(true))
        {
            Inventory inventory = go.transform.parent != null ? go.transform.parent.GetComponent<Inventory>() : null;
            // Only visible children of an Inventory that have a BoxCollider are listed.
            if (inventory == null || go.renderer == null || !go.renderer.enabled || go.GetComponent<BoxCollider>() == null) continue;
            Vector3 middle = Camera.main.WorldToScreenPoint(go.GetComponent<BoxCollider>().bounds.center);
            // The collider's middle goes through the main camera and is flipped to top-left
            // coordinates, so a click at these numbers lands on the slot.
            string at = " at " + Mathf.RoundToInt(middle.x) + "," + Mathf.RoundToInt(Height - middle.y);
            Slot slot = go.GetComponent<Slot>();
            Item item = slot != null ? inventory.getItemBySlot(slot.slotNumber) : null;
            if (item != null)
                grid.Add((slot.slotNumber, "inventory slot " + (slot.slotNumber + 1) + at + ": " + item.description
                    + (item == GBV._GBV._gui._selectedItem ? " (active)" : "")));
            else if (go.name.EndsWith("Arrow"))
                grid.Add((go.name.StartsWith("Up") ? 8 : 9, "inventory " + go.name.Replace("Arrow", "").ToLowerInvariant() + " arrow" + at));
        }
        // OrderBy is stable, so entries with the same key keep their hierarchy order.
        foreach (var line in grid.OrderBy(g => g.Item1))
            s.WriteLine(line.Item2);
        return s.ToString();
    }
}
