// The start: does the Unity editor's part. Builds one level scene from the game's scripts, plays it
// with the player's input from the arguments and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Length of one simulated frame in seconds, so each second of play is 25 frames.
    /// </summary>
    const float FrameSeconds = 0.04f;

    /// <summary>
    /// Each object starts active at a world position, and a null parent leaves it at the root
    /// because parent?.transform gives null.
    /// </summary>
    static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = position;
        made.transform.parent = parent?.transform;
        return made;
    }

    /// <summary>
    /// Builds a challenge root with a goal 60 units further on z and an arrow child, then
    /// deactivates the root. That also hides both children, since activity follows the parent
    /// chain, so none of the three is listed, found or updated until some script calls
    /// SetActive(true) on the root.
    /// </summary>
    static GameObject Challenge(string name, float x)
    {
        var challenge = Make(name, new Vector3(x, 0, 0));
        Make(name + "_Goal", new Vector3(x, 0, 60), challenge).AddComponent<Completing_Challenge>();
        Make(name + "_Arrow", new Vector3(0, 3, 0), challenge).AddComponent<Arrow_Look_Challenge>();
        challenge.SetActive(false);
        return challenge;
    }

    /// <summary>Plays the scene for that many seconds of frames.</summary>
    public static void Play(float seconds)
    {
        // Math.Round absorbs float error in the quotient: Play(1) is 1/0.04 = 25 frames and
        // Play(14) is 350. Each frame advances time by 0.04 seconds times the time scale.
        for (var frame = 0; frame < Math.Round(seconds / FrameSeconds); frame++) Engine.Frame(FrameSeconds);
    }

    static string Show(Transform t) => $"{t.gameObject.name} at {t.position} facing {t.forward}";

    /// <summary>Arguments: the scene number, then key=value prefs, cross, park and button names.</summary>
    public static void Main(string[] args)
    {
        // Clears objects, coroutines, prefs, time and time scale first, because the tests call
        // Main many times in one process and all of that state is static.
        Engine.Reset();
        // The first argument must be an integer; a missing or non-numeric one throws here.
        Application.loadedLevel = int.Parse(args[0]);
        var ads = Make("Ad_Manager", new Vector3(0, 0, 0)).AddComponent<Ad_Manager>();
        ads.Admobid = "admob-interstitial";
        ads.Unityid = "unity-game";
        ads.NativeSmall_id = "native-small";
        ads.NativeMedium_id = "native-medium";
        ads.NativeLarge_id = "native-large";
        var ui = Make("UI", new Vector3(0, 0, 0)).AddComponent<UI_Manager>();
        // Panel order matters: index 0 is gameplay, 1 pause and 2 complete, and only the gameplay
        // panel starts shown.
        ui.Panels = new[] { "GamePlay", "Pause", "Complete" }.Select(p => Make(p + "_Panel", new Vector3(0, 0, 0))).ToArray();
        ui.Panels[1].SetActive(false);
        ui.Panels[2].SetActive(false);
        Make("Level_Loader", new Vector3(0, 0, 0)).AddComponent<Level_Loader>();

        // The car root carries the Player tag and the Rigidbody, while the collider handed to
        // triggers sits on a child tagged Car1.
        var car = Make("Car", new Vector3(0, 0, 0), null, "Player");
        var rigidbody = car.AddComponent<Rigidbody>();
        var body = Make("Car_Body", new Vector3(0, 0.5f, 0), car, "Car1").AddComponent<Collider>();
        var wheels = new[] { -1, 1 }.Select(side => Make("Wheel", new Vector3(side, 0.3f, 1.5f), car).AddComponent<Wheel_Rotation>()).ToArray();
        var arrow = Make("Arrow", new Vector3(0, 3, 0), car).AddComponent<Arrow_Look>();
        var spot = Make("Parking_Spot", new Vector3(0, 0, 40));
        // The material is kept now so that its colour can be printed after the scripts have
        // changed it.
        var spotColour = spot.AddComponent<Renderer>().material;
        spot.AddComponent<parking>();
        var camera = Make("Camera", new Vector3(0, 10, 20), null, "RCamera").AddComponent<CameraRotate>();
        camera.target = spot.transform;

        // The train starts inactive at x -107 and heads for the mirror point at x 107: 214 units
        // at speed 20 take 10.7 seconds.
        var train = Make("Train", new Vector3(-107f, 0.1f, -91.74f));
        var track = train.AddComponent<movetowards>();
        track.target = Make("Train_End", new Vector3(107f, 0.1f, -91.74f)).transform;
        track.speed = 20;
        train.SetActive(false);
        var crossing = Make("Crossing", new Vector3(0, 0, -91.74f)).AddComponent<Crossing_roads>();
        crossing.Crossing_barrier = Make("Barrier", new Vector3(3, 0, -85));
        var barrier = crossing.Crossing_barrier.AddComponent<Animator>();
        crossing.Train = train;
        crossing.trainpos = track.target;
        crossing.barrier_camera = Make("Barrier_Camera", new Vector3(10, 5, -80));
        crossing.Sounds = Make("Crossing_Sound", new Vector3(0, 0, -91.74f)).AddComponent<AudioSource>();

        var loader = Make("Challenge_Loader", new Vector3(0, 0, 0)).AddComponent<Challenge_Loader>();
        // Five challenges at x 10 to 50 and two free modes at x -10 and -20, all created inactive.
        loader.Challenges = Enumerable.Range(1, 5).Select(i => Challenge("Challenge" + i, i * 10)).ToArray();
        loader.freemodes = new[] { Challenge("Freemode1", -10), Challenge("Freemode2", -20) };
        var rateus = Make("Rateus", new Vector3(0, 0, 0)).AddComponent<Rateus>();
        rateus.Rateuspanel = Make("Rateus_Panel", new Vector3(0, 0, 0));
        var sign = Make("Rotating_Sign", new Vector3(5, 0, 5)).AddComponent<rotate>();
        sign.a = Make("Sign_From", new Vector3(0, 0, 5)).transform;
        sign.b = Make("Sign_To", new Vector3(25, 0, 5)).transform;

        // Each key=value argument becomes an int pref before the first frame, so scripts can read
        // it in Awake or Start. Only the first two parts of the split are used, and a value that
        // is not an integer throws.
        foreach (var pref in args.Skip(1).Where(a => a.Contains('=')).Select(a => a.Split('=')))
            PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
        // The first of these frames runs every script's Awake and then Start; the rest let the
        // scene settle before any input.
        Play(1);
        foreach (var word in args.Skip(1).Where(a => !a.Contains('=')))
        {
            if (word == "cross")
            {
                // Hands the body collider to the crossing's trigger as if the car drove in, then
                // plays 14 seconds, longer than the 10.7 seconds the train needs at speed 20.
                crossing.gameObject.SendMessage("OnTriggerEnter", body);
                Play(14);
            }
            else if (word == "park")
            {
                // Same trigger message for the parking spot, followed by eight seconds of frames.
                spot.SendMessage("OnTriggerEnter", body);
                Play(8);
            }
            else
            {
                // Any other word is a method name, optionally followed by :true or :false, which
                // bool.Parse reads case-insensitively and rejects otherwise. The message goes to
                // every active object, and a method without a parameter ignores the value.
                var button = word.Split(':');
                foreach (var o in Object.FindObjectsOfType<GameObject>())
                    o.SendMessage(button[0], button.Length > 1 ? bool.Parse(button[1]) : null);
            }
        }

        // Only objects active in the hierarchy are listed, so inactive challenges and an inactive
        // train are left out.
        Console.WriteLine("active: " + string.Join(" ", Object.FindObjectsOfType<GameObject>().Select(o => o.name)));
        Console.WriteLine("panels: " + string.Join(" ", ui.Panels.Select(p => p.name + (p.activeSelf ? " shown" : " hidden"))));
        Console.WriteLine("Total_Time: " + ui.Total_Time + ", spot colour: " + spotColour.color);
        // Checks lock2 to lock11 and Rateus; a missing key reads as 0, so only nonzero prefs
        // print.
        var keys = Enumerable.Range(2, 10).Select(i => "lock" + i).Append("Rateus");
        Console.WriteLine("prefs: " + string.Join(" ", keys.Where(k => PlayerPrefs.GetInt(k) != 0).Select(k => k + "=" + PlayerPrefs.GetInt(k))));
        Console.WriteLine("level: " + Application.loadedLevel + ", timeScale: " + Time.timeScale);
        // Prints the position and facing of the camera, car arrow, train, first active rotating
        // sign, both wheels and the arrows of any active challenges.
        foreach (var t in new[] { camera.transform, arrow.transform, train.transform, Object.FindObjectOfType<rotate>().transform }.Concat(wheels.Select(w => w.transform))
            .Concat(Object.FindObjectsOfType<Arrow_Look_Challenge>().Select(a => a.transform)))
            Console.WriteLine(Show(t));
        Console.WriteLine("barrier: " + barrier.state + ", barrier camera " + (crossing.barrier_camera.activeSelf ? "shown" : "hidden")
            + ", sound " + (crossing.Sounds.isPlaying ? "played" : "silent") + ", car " + (rigidbody.isKinematic ? "held" : "free"));
        // Engine.Reset leaves the static AdMob singleton alone, so these names are the banners
        // shown since initAdmob last cleared the list, minus those removed.
        Console.WriteLine("banners: " + string.Join(" ", admob.Admob.Instance().banners.Keys));
    }
}
