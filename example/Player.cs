// The host: does the Unity engine's part for the scripts on the stand-in in stubs/UnityEngine. It
// builds each scene as the editor would have saved it, runs the frame loop and turns commands into
// a player's input; set and send stand for the inspector and for a level's own objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class Player
{
    /// <summary>
    /// The build list, indexed by scene number. Load builds the menu scene only for index 0, and
    /// every other index gets the same stage scene, so stages differ only by
    /// Application.loadedLevel.
    /// </summary>
    public static readonly string[] Levels = { "MainMenu", "Level 1", "Level 2", "Level 3", "Level 4", "Level 5",
        "ForestMountain", "Obstacle1", "Obstacle2", "Obstacle3", "Obstacle4", "Obstacle5", "Airport" };

    /// <summary>
    /// The PlayerPrefs keys that Print reports. Only the keys that are present are listed, each
    /// read as an int.
    /// </summary>
    static readonly string[] Prefs = { "displayads", "Restart", "sound", "UnlockStages", "boat" };

    /// <summary>
    /// Records the scripts that have had Awake. HashSet.Add returns false for a script already in
    /// the set, so Where(awoken.Add) both filters out and records in one pass.
    /// </summary>
    readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();

    /// <summary>
    /// Records the scripts that have had Start. A script is added only once it is enabled, so a
    /// disabled script gets Start on the first frame it is found enabled.
    /// </summary>
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    /// <summary>
    /// Set by Load and cleared when each Frame begins, so Run can tell that a scene was built
    /// during the frames it just ran.
    /// </summary>
    bool loaded;

    /// <summary>
    /// Levels must be in place before Load, because loadedLevelName reads them. Load(0) builds the
    /// menu and runs Awake, and the Frame then runs Start and a repaint so that the first Print
    /// shows the menu's buttons.
    /// </summary>
    public Player()
    {
        Application.levels = Levels;
        Application.isPlaying = true;
        Load(0);
        Frame();
    }

    /// <summary>Runs one command, then its frames; false when the command is quit.</summary>
    public bool Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        // An empty line becomes "" and ends in default, which reports it as an unknown command.
        switch (w.Length == 0 ? "" : w[0])
        {
            case "click":
                float x;
                // "click 300 200" is a point in screen pixels from the top left. Anything else
                // that doesn't parse as a number is a button's style name, optionally followed by
                // a 1-based index among buttons of that name.
                if (float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                {
                    GUI.click = new Vector2(x, Number(w[2]));
                    break;
                }
                // GUI.drawn holds the last repaint pass, so only buttons on screen now match.
                // ElementAtOrDefault gives null when the index is past the end, for example "click
                // play 3" when only two play buttons were drawn.
                Drawn button = GUI.drawn.Where(d => d.kind == "Button" && d.name == w[1]).ElementAtOrDefault(w.Length > 2 ? int.Parse(w[2]) - 1 : 0);
                if (button == null)
                {
                    Console.WriteLine("no such button on screen: " + line);
                    return true;
                }
                // The click lands on the centre of the button's rect.
                GUI.click = new Vector2(button.screen.x + button.screen.width / 2f, button.screen.y + button.screen.height / 2f);
                break;
            case "touch":
                // The arguments are read as x y pairs, and a trailing odd number is dropped by the
                // integer division. The y value is flipped because commands use top-left pixels
                // and Touch uses bottom-left: with height 768, "touch 100 700" gives position
                // (100, 68). Touches stay down until release.
                Input.touches = Enumerable.Range(0, (w.Length - 1) / 2)
                    .Select(i => new Touch { position = new Vector2(Number(w[1 + 2 * i]), Screen.height - Number(w[2 + 2 * i])) }).ToArray();
                break;
            case "release":
                Input.touches = new Touch[0];
                Input.keys.Clear();
                break;
            case "key":
                Input.keys.Add(Enum.Parse<KeyCode>(w[1], true));
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(w[1]), 0f, 0f);
                break;
            case "hit":
                // Makes a new object named and tagged with the given word and delivers it to the
                // car's scripts as the collision's gameObject, which is all the collision carries.
                GameObject obstacle = new GameObject(w[1]);
                obstacle.tag = w[1];
                Send(GameObject.FindGameObjectWithTag("car"), "OnCollisionEnter", new Collision { gameObject = obstacle });
                break;
            case "set":
                string[] names = w[1].Split('.');
                // Matches the first script in scene order whose type name equals the part before
                // the dot. GetField finds only public fields. The value is converted with the
                // invariant culture, so "set game.timeLeft 5.5" sets a float.
                MonoBehaviour script = GameObject.scene.SelectMany(go => go.GetComponents<MonoBehaviour>()).First(s => s.GetType().Name == names[0]);
                FieldInfo field = script.GetType().GetField(names[1]);
                field.SetValue(script, Convert.ChangeType(w[2], field.FieldType, CultureInfo.InvariantCulture));
                break;
            case "send":
                Send(GameObject.FindGameObjectWithTag(w[1]), w[2]);
                break;
            case "wait":
                // Seconds of game time are turned into frames: with step 0.02, "wait 1" runs 50
                // frames. Math.Round rounds halves to even, so "wait 0.01" gives 0.5, which rounds
                // to 0 frames.
                frames = (int)Math.Round(Number(w[1]) / Time.step);
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + line);
                return true;
        }
        // Every command except wait runs a single frame, so a click is seen by exactly one frame.
        for (int i = 0; i < frames; i++)
        {
            Frame();
        }
        // A scene loaded at the end of the last frame gets its first frame, so that it is on screen.
        if (loaded)
        {
            Frame();
        }
        return true;
    }

    /// <summary>One frame as Unity runs it, then the deferred destroys and a pending scene load.</summary>
    void Frame()
    {
        loaded = false;
        // The list is taken once for Awake and Start. Objects created during those calls are only
        // picked up by the next Frame.
        List<MonoBehaviour> scripts = Scripts();
        // Load already runs Awake for a new scene's scripts. This catches scripts added or
        // activated after that.
        foreach (MonoBehaviour script in scripts.Where(awoken.Add))
        {
            Call(script, "Awake");
        }
        foreach (MonoBehaviour script in scripts.Where(s => s.enabled && started.Add(s)))
        {
            Call(script, "Start");
        }
        // Skipped while paused. Otherwise FixedUpdate runs exactly once per frame, whatever the
        // step.
        if (Time.timeScale != 0f)
        {
            Each("FixedUpdate");
        }
        Each("Update");
        Each("LateUpdate");
        // A click is an event pass of OnGUI; the repaint pass that follows is what the screen shows.
        if (GUI.click != null)
        {
            Each("OnGUI");
            // The click is cleared whether or not a button took it, so a miss can't fire a button
            // on a later frame.
            GUI.click = null;
        }
        // Only the repaint pass is kept, which is what Print and click-by-name read.
        GUI.drawn.Clear();
        Each("OnGUI");
        Object.EndFrame();
        // Application.LoadLevel only records the index. The scene is swapped here, after the
        // frame's deferred destroys.
        if (Application.levelToLoad >= 0)
        {
            Load(Application.levelToLoad);
        }
    }

    void Load(int index)
    {
        // The loop iterates over a copy, so removing objects from the scene while it runs cannot
        // disturb the enumeration.
        foreach (GameObject go in GameObject.scene.ToArray())
        {
            Object.DestroyImmediate(go);
        }
        // Set before building, so the new scene's Awake and Start see the new index.
        Application.loadedLevel = index;
        Application.levelToLoad = -1;
        if (index == 0)
        {
            BuildHome();
        }
        else
        {
            BuildStage();
        }
        // Every script built into the scene gets Awake now, before any of them gets Start on the
        // next Frame.
        foreach (MonoBehaviour script in Scripts().Where(awoken.Add))
        {
            Call(script, "Awake");
        }
        loaded = true;
    }

    static void BuildHome()
    {
        GameObject menuObject = new GameObject("MainMenu");
        Source(menuObject, "music");
        MainMenu menu = Add<MainMenu>(menuObject);
        // Column offset i % 4 and row offset i / 4: x goes 1824, 1424, 1024, 624 and y goes 1336,
        // 986, 636 over the twelve buttons.
        menu.xvalues = Grid(i => 1824 - 400 * (i % 4));
        menu.yvalues = Grid(i => 1336 - 350 * (i / 4));
        menu.x4 = 300;
        menu.y4 = 250;
        menu.dummyvar = 1;
    }

    static void BuildStage()
    {
        // Tagged "car" so that the hit command finds it with FindGameObjectWithTag.
        GameObject carObject = new GameObject("car");
        carObject.tag = "car";
        carObject.AddComponent<Rigidbody>();
        Car car = Add<Car>(carObject);
        Add<roatewheelmobie>(carObject);
        car.maxTorque = 1000f;
        car.brakeTorque = 500;
        car.frontRight = Child(carObject, "frontRight").AddComponent<WheelCollider>();
        car.frontLeft = Child(carObject, "frontLeft").AddComponent<WheelCollider>();
        car.backRight = Child(carObject, "backRight").AddComponent<WheelCollider>();
        car.backLeft = Child(carObject, "backLeft").AddComponent<WheelCollider>();
        GameObject body = Child(carObject, "body");
        // NewBehaviourScript's Start on this body takes 0.5 as its start height, so the floating
        // bobs about 0.5.
        body.transform.localPosition = new Vector3(0f, 0.5f, 0f);
        car.boat1 = Child(body, "boat1");
        car.boat2 = Child(body, "boat2");
        car.boat3 = Child(body, "boat3");
        car.boat4 = Child(body, "boat4");
        // The drive buttons are separate top-level objects, not children of the car. Their inset
        // stays zero until a script sets it.
        car.forwardbtnTexture = DriveButton("forwardbtn");
        car.backwardbtnTexture = DriveButton("backwardbtn");
        car.dumTextureforward = DriveButton("dumforward");
        car.dumTexturebackward = DriveButton("dumbackward");

        // Tagged "game" because roatewheelmobie.Start looks up game by that tag.
        GameObject gameObject = new GameObject("game");
        gameObject.tag = "game";
        Source(gameObject, "crash");
        game level = Add<game>(gameObject);
        level.buttonclicksound = Source(Child(gameObject, "buttonclick"), "buttonclick");
        level.timeLeft = 120f;
        level.timerDelay = 3f;
        // Same grid as the menu with other spacing: x goes 1898, 1448, 998, 548 and y goes 1236,
        // 836, 436.
        level.xvalues = Grid(i => 1898 - 450 * (i % 4));
        level.yvalues = Grid(i => 1236 - 400 * (i / 4));
        level.x1 = level.x2 = 170;
        level.y1 = level.y2 = 110;
        level.floatingeffectscript = Add<NewBehaviourScript>(body);
        car.gamecontroller = level;

        GameObject cameraObject = new GameObject("Main Camera");
        Source(cameraObject, "music");
        level.camscript = Add<MouseOrbit>(cameraObject);
    }

    /// <summary>The twelve stage buttons' offsets from the right or the bottom, in four columns and three rows.</summary>
    static int[] Grid(Func<int, int> offset)
    {
        // Indices 0 to 11, so the offset lambdas take column i % 4 and row i / 4.
        return Enumerable.Range(0, 12).Select(offset).ToArray();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = TWTools.AddChild(parent);
        child.name = name;
        return child;
    }

    static GUITexture DriveButton(string name)
    {
        GameObject button = new GameObject(name);
        // Viewport (0.5, 0.5) is the screen centre, so screenRect starts at (512, 384) on a 1024
        // by 768 screen.
        button.transform.position = new Vector3(0.5f, 0.5f, 0f);
        return button.AddComponent<GUITexture>();
    }

    static AudioSource Source(GameObject owner, string clip)
    {
        AudioSource source = owner.AddComponent<AudioSource>();
        // The clip is named so that Play and PlayClipAtPoint record a readable name.
        source.clip = new AudioClip { name = clip };
        return source;
    }

    /// <summary>Adds a script with a blank placeholder, named after its field, in each of its art fields.</summary>
    static T Add<T>(GameObject owner) where T : MonoBehaviour, new()
    {
        T script = owner.AddComponent<T>();
        // Each public field of one of these types gets a fresh instance whose name field is set to
        // the field's name, so drawn entries show which field was used. Fields set explicitly
        // after Add overwrite these placeholders.
        Type[] art = { typeof(GUIStyle), typeof(Texture2D), typeof(AudioClip), typeof(GUISkin) };
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => art.Contains(f.FieldType)))
        {
            object blank = Activator.CreateInstance(field.FieldType);
            field.FieldType.GetField("name").SetValue(blank, field.Name);
            field.SetValue(script, blank);
        }
        return script;
    }

    static List<MonoBehaviour> Scripts()
    {
        // Returns the scripts on active objects, disabled ones included. Callers filter on enabled
        // where they need to.
        return GameObject.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
    }

    static void Each(string message)
    {
        // Scripts is queried again for each message, so an object created in Update is seen by
        // LateUpdate in the same frame.
        foreach (MonoBehaviour script in Scripts().Where(s => s.enabled))
        {
            // Reset before every script, so a matrix or a GUI.enabled left changed by one script's
            // OnGUI can't shift or grey out the next script's drawing.
            GUI.matrix = Matrix4x4.identity;
            GUI.enabled = true;
            Call(script, message);
        }
    }

    static void Send(GameObject target, string message, params object[] args)
    {
        // The message goes to every script on the target, since enabled is not checked here.
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            Call(script, message, args);
        }
    }

    /// <summary>Calls a script's message by name, public or not; an exception is logged and play goes on, as in Unity.</summary>
    static void Call(MonoBehaviour script, string message, params object[] args)
    {
        // Looks up the method by name among public and non-public instance methods. A script
        // without the message gives null and is skipped silently.
        MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            method?.Invoke(script, args);
        }
        catch (TargetInvocationException e)
        {
            // Only exceptions thrown inside the script's method arrive wrapped this way, and the
            // inner one is the script's own.
            Console.Error.WriteLine(e.InnerException);
        }
    }

    static float Number(string text)
    {
        // Uses the invariant culture so "0.5" parses the same on every machine.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static T Find<T>() where T : Component
    {
        // Returns the first match in scene order, or null when no object has the component.
        return GameObject.scene.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    /// <summary>A drive button's rect in screen pixels from the top left, as touch takes them.</summary>
    public static Rect ScreenRect(GUITexture texture)
    {
        Rect r = texture.screenRect;
        // Flips from bottom-left to top-left: y becomes height − y − h. A rect at y 384 with
        // height 100 on a 768-high screen gives 768 − 384 − 100 = 284.
        return new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);
    }

    public string Print()
    {
        StringBuilder o = new StringBuilder();
        o.AppendLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
        o.AppendLine("prefs " + string.Join(" ", Prefs.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetInt(k))));
        // Played clips accumulate in a static list that is cleared right after printing, so each
        // Print shows the sounds since the previous one.
        o.AppendLine("played " + string.Join(" ", AudioSource.played) + "; playing "
            + string.Join(" ", GameObject.scene.SelectMany(go => go.GetComponents<AudioSource>()).Where(a => a.isPlaying).Select(a => a.clip.name)));
        AudioSource.played.Clear();
        Car car = Find<Car>();
        // Only a stage has a car. BuildStage adds MouseOrbit and NewBehaviourScript alongside it,
        // which the lines below rely on.
        if (car != null)
        {
            o.AppendLine("boat " + string.Join(" ", new[] { car.boat1, car.boat2, car.boat3, car.boat4 }.Where(b => b.activeSelf).Select(b => b.name)));
            WheelCollider[] wheels = { car.frontLeft, car.frontRight, car.backLeft, car.backRight };
            o.AppendLine("wheels motor " + string.Join(" ", wheels.Select(c => c.motorTorque)) + ", brake " + string.Join(" ", wheels.Select(c => c.brakeTorque))
                + ", steer " + car.frontLeft.steerAngle + " " + car.frontRight.steerAngle);
            Transform cameraTransform = Find<MouseOrbit>().transform;
            o.AppendLine("camera " + cameraTransform.position + " yaw " + cameraTransform.eulerAngles.y + ", float " + Find<NewBehaviourScript>().transform.localPosition.y);
            foreach (GUITexture texture in new[] { car.forwardbtnTexture, car.backwardbtnTexture, car.dumTextureforward, car.dumTexturebackward })
            {
                o.AppendLine("texture " + texture.gameObject.name + " " + ScreenRect(texture) + (texture.enabled ? "" : " disabled"));
            }
        }
        foreach (Drawn drawn in GUI.drawn)
        {
            o.AppendLine("  " + drawn);
        }
        return o.ToString();
    }
}
