// The host's part, played by a console program: it builds each scene's objects through the
// stand-in engine, runs the frames and takes the player's typed input, a command a line.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    static readonly string[] Menus = { "splash", "menu", "modes", "cars", "maps" };
    /// <summary>
    /// Collects what Engine.Report, Look and Inspect write; Said empties it, so each command
    /// returns only the text produced since the previous one.
    /// </summary>
    static StringWriter said = new StringWriter();
    /// <summary>
    /// Null until an "rpm" command is given; after that, every Frame sets each live WheelCollider's
    /// rpm to this value. Start clears it.
    /// </summary>
    static float? rpm;

    public static void Main(string[] args)
    {
        // With no argument the game starts at "splash"; otherwise it starts at the first argument,
        // which may be any scene name that Open accepts.
        Console.Write(Start(args.FirstOrDefault() ?? "splash"));
        string line;
        // Stops when a script calls Application.Quit, which sets Engine.quit, or when input ends
        // and ReadLine gives null.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    /// <summary>A new start: the kept "brain" object, then the scene named.</summary>
    public static string Start(string scene = "splash")
    {
        // Reset has to come first because it clears Engine.objects; anything built before it would
        // be lost.
        Engine.Reset();
        Engine.Report = said.WriteLine;
        rpm = null;
        // Engine.building is false outside Load, so each AddComponent here wakes its component
        // (Awake, then Main) before any scene is opened.
        new GameObject("brain").AddComponent<BrainScript>().gameObject.AddComponent<dontDestroy>();
        Open(scene);
        return Said();
    }

    /// <summary>Loads a scene by its name, as a scene is opened directly in the editor.</summary>
    public static void Open(string scene)
    {
        // Scenes with a build index load as "scene N name". The garage and persons scenes have no
        // index, so they load under their bare name. An unknown name only prints a message.
        int index = Engine.Scenes.FindIndex(s => s.name == scene);
        if (index >= 0)
            Engine.Load(index);
        else if (scene == "garage")
            Engine.Load(scene, Garage);
        else if (scene == "persons")
            Engine.Load(scene, Persons);
        else
            said.WriteLine("no scene " + scene);
    }

    /// <summary>
    /// Registration order sets the build indexes that Application.LoadLevel uses: splash 0, menu 1,
    /// modes 2, cars 3, maps 4, and track1 to track10 at 5 to 14. For example, LoadLevel(5) builds
    /// track1.
    /// </summary>
    static Program()
    {
        Engine.Scenes.Add(("splash", () => Add<start>("splash")));
        Engine.Scenes.Add(("menu", () => Add<MainMenu2>("menu")));
        Engine.Scenes.Add(("modes", () => Add<MainMenu>("modes")));
        Engine.Scenes.Add(("cars", () => Add<CarSelection>("cars")));
        Engine.Scenes.Add(("maps", () => Add<MapChanger>("maps")));
        for (int n = 1; n <= 10; n++)
            Engine.Scenes.Add(("track" + n, Track));
    }

    /// <summary>Runs one typed command and returns what it printed.</summary>
    public static string Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm. A blank line gives no first
        // word, so it falls to the default case. Each command reads its arguments by position and
        // expects all of them.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "tap":
                // Given in GUI pixels from the top left. Frame clears it, so it lasts only for the
                // frame that follows.
                Engine.tap = new Vector2(float.Parse(word[1]), float.Parse(word[2]));
                break;
            case "touch":
                // The phase must be an exact TouchPhase name, such as Began. Unlike a tap, the
                // position is counted from the bottom left.
                Engine.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(word[1]), position = new Vector2(float.Parse(word[2]), float.Parse(word[3])) } };
                break;
            case "key":
                Engine.key = word[1];
                break;
            case "axis":
                // Frame does not reset this value, so the axis stays held until another "axis"
                // command changes it.
                Engine.vertical = float.Parse(word[1]);
                break;
            case "rpm":
                rpm = float.Parse(word[1]);
                break;
            case "enter":
                // Find searches only objects in the loaded scene, so prefabs cannot be named here.
                // If the second object has no Collider, the trigger receives null.
                GameObject target = GameObject.Find(word[1]), other = GameObject.Find(word[2]);
                if (!target || !other)
                    return "no object " + (target ? word[2] : word[1]) + "\n";
                Engine.Trigger(target, other.GetComponent<Collider>());
                break;
            case "wait":
                // Each pass advances the loop by FrameTime, 0.02 s of unscaled time, so "wait 1"
                // runs about 50 frames and "wait 0" runs none. The loop stops early if the game
                // quits.
                for (float t = 0; t < float.Parse(word[1]) && !Engine.quit; t += Engine.FrameTime)
                    Frame();
                // Returns at once so that the single frame below is not added on top of the waited
                // frames.
                return Said();
            case "look":
                Look();
                return Said();
            case "inspect":
                Inspect(word[1]);
                return Said();
            default:
                return "commands: tap X Y, touch PHASE X Y, key NAME, axis V, rpm N, enter OBJECT COLLIDER, wait SECONDS, look, inspect NAME\n";
        }
        // Each input command is followed by exactly one frame, which takes the tap, touch or key
        // and then clears it.
        Frame();
        return Said();
    }

    static string Said()
    {
        string text = said.ToString();
        said.GetStringBuilder().Clear();
        return text;
    }

    static void Frame()
    {
        // Only objects in the scene are reached. Prefabs were taken out of Engine.objects, so only
        // their clones get the rpm.
        if (rpm is float turning)
            foreach (WheelCollider wheel in Engine.objects.SelectMany(g => g.components).OfType<WheelCollider>())
                wheel.rpm = turning;
        Engine.Frame();
    }

    static void Look()
    {
        // GUI.drawn holds what the last frame's OnGUI calls drew. Look runs no frame, so it shows
        // that state unchanged.
        GUI.drawn.ForEach(said.WriteLine);
        foreach (GameObject g in Engine.objects)
        {
            GUITexture texture = g.GetComponent<GUITexture>();
            GUIText text = g.GetComponent<GUIText>();
            if (texture)
                said.WriteLine("GUITexture " + g.name + " " + texture.pixelInset);
            // Textures are always listed. Text is listed only while its component is enabled, and
            // neither is listed once destroyed.
            if (text && text.enabled)
                said.WriteLine("GUIText " + g.name + " " + text.text);
        }
    }

    /// <summary>The public fields and properties of each component on the object NAME, or of the first component of type NAME.</summary>
    static void Inspect(string name)
    {
        GameObject g = GameObject.Find(name);
        // An object name is tried first. Otherwise the first component whose type name matches
        // exactly is used; for example, "inspect PlayerCar" shows the first PlayerCar found. If
        // nothing matches, nothing is printed.
        var components = g ? g.components : Engine.objects.SelectMany(o => o.components).Where(c => c.GetType().Name == name).Take(1).ToList();
        // Only public members declared below Component are listed. Component is not a subclass of
        // itself, so gameObject, transform and its other shortcuts are skipped, while Behaviour's
        // enabled is shown.
        foreach (Component c in components)
            foreach (MemberInfo member in c.GetType().GetMembers().Where(m => m.DeclaringType.IsSubclassOf(typeof(Component))))
            {
                object value = member is FieldInfo field ? field.GetValue(c) : member is PropertyInfo property ? property.GetValue(c) : null;
                // Collections other than strings are joined with commas, so GearRatio prints as
                // "4.31, 2.71, 1.88, 1.41, 1.13, 0.93".
                if (member is FieldInfo || member is PropertyInfo)
                    said.WriteLine(c.GetType().Name + "." + member.Name + " = " + (value is IEnumerable list && !(value is string) ? string.Join(", ", list.Cast<object>()) : value));
            }
    }

    /// <summary>
    /// The object joins the loaded scene. While Load is building, its component is not awoken until
    /// Load calls Wake.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // Setting parent also adds the child to the parent's children, which lets Prefab, Remove
        // and Instantiate follow the whole tree.
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>Tracks 1 to 10 are alike: the HUD, the spawner with three cars, the countdown, the finish, the AI and the mission.</summary>
    static void Track()
    {
        Add<GUITexture>("Gazz").gameObject.AddComponent<GasButton>();
        Add<GUITexture>("Breakee").gameObject.AddComponent<Breake>();
        // Only the two turn textures get a pixelInset here. They sit side by side, starting at x
        // 700 and x 830.
        Add<GUITexture>("leftturn").pixelInset = new Rect(700, 10, 120, 120);
        Add<GUITexture>("rightturn").pixelInset = new Rect(830, 10, 120, 120);
        RacingTrack track = Add<RacingTrack>("track");
        track.CarPrefab1 = Car("Car1");
        track.CarPrefab2 = Car("Car2");
        track.CarPrefab3 = Car("Car3");
        track.xpos1 = 10;
        track.zpos1 = 20;
        GUIText countdown = Add<GUIText>("countdown");
        timerjk timer = countdown.gameObject.AddComponent<timerjk>();
        timer.guiCountDown = countdown;
        timer.countMax = 3;
        finishtrigP finish = Add<finishtrigP>("finish");
        finish.moneyrace = 100;
        finish.gameObject.AddComponent<finishtrigAI>();
        // The AI object is tagged "AI" and carries a child, AItrig, with a Collider that the
        // "enter" command can pass as the entering collider.
        Child(new GameObject("AI") { tag = "AI" }, "AItrig").AddComponent<Collider>();
        Add<mission>("mission").myTimer = 60;
        Add<TimeBonusPickup>("timebonus").timeplus = 10;
        Add<PartsCollector>("parts");
        Add<starttrig>("start");
        Add<Freeride>("freeride");
    }

    static Transform Car(string name)
    {
        // The car is built in the scene and then taken out by Prefab, along with its wheels,
        // lights and triggers, so this copy is never woken or run.
        var car = new GameObject(name) { tag = "PlayerCar" };
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        PlayerCar player = car.AddComponent<PlayerCar>();
        player.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        // The left wheels are at x -1 and the right at +1; the front wheels are at z +1.5 and the
        // back at -1.5.
        player.FrontLeftWheel = Wheel(car, "FrontLeftWheel", -1, 1.5f);
        player.FrontRightWheel = Wheel(car, "FrontRightWheel", 1, 1.5f);
        player.BackLeftWheel = Wheel(car, "BackLeftWheel", -1, -1.5f);
        player.BackRightWheel = Wheel(car, "BackRightWheel", 1, -1.5f);
        player.svetLeft = Child(car, "svetLeft").AddComponent<Light>();
        player.svetright = Child(car, "svetright").AddComponent<Light>();
        // There is one anti-roll bar per axle: front links the two front wheels and back links the
        // two back wheels.
        Antiroll_Bar front = car.AddComponent<Antiroll_Bar>(), back = car.AddComponent<Antiroll_Bar>();
        front.WheelL = player.FrontLeftWheel;
        front.WheelR = player.FrontRightWheel;
        back.WheelL = player.BackLeftWheel;
        back.WheelR = player.BackRightWheel;
        Child(car, "playertrig").AddComponent<Collider>();
        Child(car, "timeplus").AddComponent<Collider>();
        return Engine.Prefab(car).transform;
    }

    static WheelCollider Wheel(GameObject car, string name, float x, float z)
    {
        GameObject wheel = Child(car, name);
        wheel.transform.localPosition = new Vector3(x, 0.5f, z);
        return wheel.AddComponent<WheelCollider>();
    }

    /// <summary>The garage, with eleven car previews tagged "player", "player1" to "player10".</summary>
    static void Garage()
    {
        carlist2 garage = Add<carlist2>("garage");
        for (int n = 1; n <= 11; n++)
        {
            // n = 1 gives the tag "player", and n = 2 to 11 give "player1" to "player10", one less
            // than the Preview number.
            var preview = new GameObject("Preview" + n) { tag = n == 1 ? "player" : "player" + (n - 1) };
            // Fills the public fields CarPrefab1 to CarPrefab11 by name, one per pass.
            typeof(carlist2).GetField("CarPrefab" + n).SetValue(garage, Engine.Prefab(preview).transform);
        }
    }

    /// <summary>
    /// Builds sixteen prefabs, Person0 to Person15.
    /// </summary>
    static void Persons() =>
        Add<ChoiceScript>("persons").Persons = Enumerable.Range(0, 16).Select(n => Engine.Prefab(new GameObject("Person" + n))).ToArray();
}
