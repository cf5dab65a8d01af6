// The start: builds the game's three scenes with every script of src/ in place, opens the main
// menu and takes the player's input from standard input, one line each (README.md lists them).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try { Do(line); }
            catch (Exception e) { Console.WriteLine("Can't do '" + line + "': " + e.Message); }
        }
    }

    /// <summary>Registers the scenes in build order and opens the main menu.</summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.AddScene("mainmenu", MainMenu);
        Engine.AddScene("MadLevel", LevelSelect);
        Engine.AddScene("level", Level);
        Application.LoadLevel(0);
        Step();
    }

    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "press": Press(words[1], words.Length > 2 ? words[2] : null); break;
            case "key": Hold(words[1], 0); break;
            case "hold": Hold(words[1], Number(words[2])); break;
            case "slider": Find("train").GetComponent<TrainController>().myslider.value = Number(words[1]); Step(); break;
            case "level": MadLevel.LoadLevelByName("Level " + words[1]); Step(); break;
            case "enter": Touch(words[1], words[2], "OnTriggerEnter"); break;
            case "exit": Touch(words[1], words[2], "OnTriggerExit"); break;
            case "hit":
                Find(words[1]).SendMessage("OnCollisionEnter", new Collision(Find(words[2])));
                Find(words[2]).SendMessage("OnCollisionEnter", new Collision(Find(words[1])));
                Step();
                break;
            case "wait": Engine.Run(Number(words[1])); break;
            case "look": Look(); break;
            case "quit": Engine.quit = true; break;
            default: Console.WriteLine("Unknown input: " + line); break;
        }
    }

    /// <summary>Runs a frame, and one more where a scene was to load, so that the new scene starts.</summary>
    static void Step()
    {
        bool loading = Engine.loading;
        Engine.Frame();
        if (loading) Engine.Frame();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    public static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    /// <summary>A button: the first script in the scene with a public method of that name.</summary>
    static void Press(string method, string argument)
    {
        foreach (var script in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.transform.GetComponents<MonoBehaviour>()))
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m == null) continue;
            var parameters = m.GetParameters();
            m.Invoke(script, parameters.Length == 0 ? null : new object[] { argument ?? parameters[0].DefaultValue });
            Step();
            return;
        }
        Console.WriteLine("No button " + method);
    }

    /// <summary>Holds a key or a touch button for some seconds (a key alone: one frame).</summary>
    static void Hold(string name, float seconds)
    {
        bool key = Enum.TryParse(name, true, out KeyCode code);
        if (key) Input.SetKey(code, true); else CFInput.SetButton(name, true);
        Step();
        Engine.Run(seconds);
        if (key) Input.SetKey(code, false); else CFInput.SetButton(name, false);
    }

    static void Touch(string first, string second, string message)
    {
        GameObject a = Find(first), b = Find(second);
        a.SendMessage(message, b.transform.GetComponent<Collider>() ?? b.AddComponent<Collider>());
        b.SendMessage(message, a.transform.GetComponent<Collider>() ?? a.AddComponent<Collider>());
        Step();
    }

    static void Look()
    {
        var shown = Engine.objects.Where(o => o.activeSelf);
        Console.WriteLine("scene " + Engine.sceneName + (Engine.sceneName == "level" ? ": " + MadLevel.currentLevelName : ""));
        Console.WriteLine("canvases shown: " + string.Join(", ", shown.Where(o => o.GetComponent<Canvas>()?.enabled == true).Select(o => o.name)));
        Console.WriteLine("buttons off: " + string.Join(", ", shown.Where(o => o.GetComponent<Button>()?.enabled == false).Select(o => o.name)));
        var play = shown.Select(o => o.GetComponent<gameplay>()).FirstOrDefault(g => g != null);
        if (play == null) return;
        Console.WriteLine("animals shown: " + string.Join(", ", shown.Where(o => o.tag == "Animal" && o.name.StartsWith("Animal")).Select(o => o.name)));
        Console.WriteLine("score " + play.totalScore.text + ", fuel " + play.fuel.size.ToString("F2", CultureInfo.InvariantCulture)
            + ", train at " + play.transform.position + " facing " + play.transform.forward);
    }

    static GameObject Place(string name, Vector3 position)
    {
        var o = new GameObject(name);
        o.transform.position = position;
        return o;
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject[] Row(string name) => Enumerable.Range(0, 8).Select(i => new GameObject(name + i)).ToArray();

    static GameObject[] Animals(string name) => Row(name).Select(animal =>
    {
        animal.tag = "Animal";
        animal.AddComponent<Animation>();
        animal.AddComponent<walkanimation>().walk = new AnimationClip { name = "Walk" };
        return animal;
    }).ToArray();

    static void MainMenu()
    {
        var menuObject = new GameObject("mainmenu");
        menuObject.AddComponent<AudioSource>().clip = Clip("menuMusic");
        var menu = menuObject.AddComponent<mainmenu>();
        menu.exitwind = Add<Canvas>("exitwind");
        menu.ratewind = Add<Canvas>("ratewind");
        menu.playbtn = Add<Button>("playbtn");
        menu.morebtn = Add<Button>("morebtn");
        menu.ratebtn = Add<Button>("ratebtn");
        menu.volumeBtn = Add<Button>("volumeBtn");
        menu.volumeBtn.gameObject.AddComponent<Image>();
        menu.sound_touch = Clip("touch");
        menu.btn1 = new GameObject("btn1");
        Add<allAds>("allAds");
        var promo = Add<readTxtURL>("readTxtURL");
        promo.btnObject = Add<Image>("promoBtn").gameObject;
        promo.btnObject1 = Add<Image>("promoBtn1").gameObject;
        promo.iconTex = new GameObject("iconTex");
    }

    static void LevelSelect()
    {
        Add<allAds>("allAds");
        Add<backBtn>("backBtn");
    }

    static void Level()
    {
        var trainObject = new GameObject("train");
        trainObject.AddComponent<AudioSource>();
        var train = trainObject.AddComponent<TrainController>();
        var play = trainObject.AddComponent<gameplay>();
        trainObject.AddComponent<gameOver>();
        train.myslider = Add<Slider>("slider");
        train.TrainCamera = new GameObject("TrainCamera");
        train.sliderCanvas = Add<Canvas>("sliderCanvas");
        train.trainSound = Clip("trainSound");
        train.HornSound = Clip("HornSound");
        train.failSound = Clip("failSound");
        train.winSound = Clip("winSound");
        Add<direction>("trainArrows").target =
            Enumerable.Range(1, 16).Select(i => Place("target" + i, new Vector3(100 * i, 0, 1000)).transform).ToArray();

        play.success = Add<Canvas>("success");
        play.failed = Add<Canvas>("failed");
        play.paused = Add<Canvas>("paused");
        play.Animal = Animals("Animal");
        play.cameras = Row("camera");
        play.Joystick = Row("joystick");
        play.Animal1 = Animals("Animal1_");
        play.cameras1 = Row("camera1_");
        play.Joystick1 = Row("joystick1_");
        play.moveTo = Place("moveTo", new Vector3(3, 0, -2)).transform;
        play.moveTo1 = Place("moveTo1", new Vector3(3, 0, -4)).transform;
        play.moveTo2 = Place("moveTo2", new Vector3(3, 0, -6)).transform;
        play.ParkingCollide = Place("ParkingCollide", new Vector3(3, 0, 0));
        play.totalScore = Add<Text>("totalScore");
        play.succesScore = Add<Text>("succesScore");
        play.myTimer = 200;
        play.fuel = Add<Scrollbar>("fuel");
        play.btn1 = new GameObject("btn1");
        play.btn2 = new GameObject("btn2");
        Add<allAds>("allAds");
        Place("EndOfGame", new Vector3(0, 0, 2000)).tag = "EndOfGame";
        new GameObject("Enemy").tag = "Enemy";

        Add<DoorOpen>("DoorOpen");
        Add<DoorClose>("DoorClose");
        Add<OpenDoor12>("OpenDoor12");
        Add<Animator>("door").gameObject.AddComponent<dooranim>();
        Add<Animator>("door1").gameObject.AddComponent<dooranim1>();

        var truck = Add<VehicleControl>("truck").gameObject;
        truck.AddComponent<Truck>();
        var pickup = Add<trigger>("truckTrigger");
        pickup.truck = truck;
        foreach (var field in typeof(trigger).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name != "truck"))
            field.SetValue(pickup, new GameObject(field.Name) { tag = "Animal" });
        Add<TakeScreenshot>("screenshot");
    }
}
