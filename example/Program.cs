// The start: plays the host's part. It builds the game's scene in code, runs the frames of each line the
// player types and prints a status line after it.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;

public class Scene
{
    public HelicopterController heli;
    public UIGameController ui;
    public LookAtTargetController look;
    public Animator walker;
    public TSTrafficAI ai;
    public TSAntiRollBar bar;
    private Dictionary<string, Action> clicks;

    // Every script of src/, wired by its public fields.
    public Scene()
    {
        // Must come first: it empties the object list and the input state and makes a new floor,
        // so any object built before it would drop out of the frame loop.
        Host.Reset();
        ui = new GameObject("UI").AddComponent<UIGameController>();
        ui.EngineForceView = new GameObject("EngineForceText").AddComponent<Text>();

        GameObject h = new GameObject("Helicopter");
        // AddComponent runs Awake at once, before the fields below are set; only Start, which the
        // first Host.Frame calls, comes after all of them.
        heli = h.AddComponent<HelicopterController>();
        heli.HelicopterModel = h.AddComponent<Rigidbody>();
        heli.HelicopterSound = h.AddComponent<AudioSource>();
        heli.ControlPanel = new GameObject("ControlPanel").AddComponent<ControlPanel>();
        heli.MainRotorController = Child(h, "MainRotor", new Vector3(0, 2, 0), 0).AddComponent<HeliRotorController>();
        // The 90-degree roll turns the tail rotor's up axis sideways, so spinning about it turns
        // the blades in an upright plane.
        heli.SubRotorController = Child(h, "TailRotor", new Vector3(0.3f, 1.5f, -6), 90).AddComponent<HeliRotorController>();
        heli.s = new GameObject("LiftSlider").AddComponent<Slider>();
        heli.stretcher = Child(h, "Stretcher", new Vector3(0, -0.5f, 0), 0);
        heli.stretcher.SetActive(false);

        GameObject adsObject = new GameObject("Ads");
        AdsManager ads = adsObject.AddComponent<AdsManager>();
        adsObject.AddComponent<GoogleMobileAdsDemoScript>();

        look = new GameObject("Camera").AddComponent<LookAtTargetController>();
        look.transform.position = new Vector3(0, 5, -20);
        look.Target = h.transform;

        GameObject p = new GameObject("Pedestrian");
        p.transform.position = new Vector3(-10, 0, 0);
        p.AddComponent<Rigidbody>();
        walker = p.AddComponent<Animator>();
        ai = p.AddComponent<TSTrafficAI>();
        // The walker's route, looped: after the third waypoint the AI heads back to the first.
        ai.waypoints = new[] { Waypoint(-15, 10), Waypoint(-10, 20), Waypoint(-5, 10) };
        p.AddComponent<PedestrianController>();

        // Set down with a slight roll to the left.
        GameObject c = new GameObject("Car");
        c.transform.position = new Vector3(10, 0.6f, 0);
        c.transform.rotation = Quaternion.Euler(0, 0, 3);
        Rigidbody car = c.AddComponent<Rigidbody>();
        // The weight is 9810 N; leaving the anti-roll force aside, the two 20000 springs carry it
        // once their compressions add up to about 0.49.
        car.mass = 1000;
        car.angularDrag = 1;
        bar = c.AddComponent<TSAntiRollBar>();
        // With the 3-degree roll, the left wheel starts about 0.36 above the floor and the right
        // about 0.44, so their compressions differ from the first step: about 0.28 and 0.12.
        bar.wheel1 = Child(c, "LeftWheel", new Vector3(-0.8f, -0.2f, 0), 0).AddComponent<TSSimpleCar_Wheel>();
        bar.wheel2 = Child(c, "RightWheel", new Vector3(0.8f, -0.2f, 0), 0).AddComponent<TSSimpleCar_Wheel>();

        // Only handed to the helicopter by the Helipark click; nothing else reaches it.
        Collider helipark = new GameObject("Helipark").AddComponent<Collider>();
        helipark.gameObject.tag = "Helipark";
        GameObject hardle = new GameObject("Obstacle");
        hardle.tag = "Hardle";

        // Whole words are looked up here before any other reading, so ShowInfoPanel=true is a
        // click, not an axis; Helipark and Hardle send the helicopter's scripts the contact they
        // would get on touching those objects.
        clicks = new Dictionary<string, Action>
        {
            { "Helipark", () => h.SendMessage("OnTriggerEnter", helipark) },
            { "Hardle", () => h.SendMessage("OnCollisionEnter", new Collision(hardle)) },
            { "AdmobBanner", ads.AdmobBanner },
            { "AdmobInter", ads.AdmobInter },
            { "UnityAds", ads.UnityAds },
            { "ShowInfoPanel=true", () => ui.ShowInfoPanel(true) },
            { "ShowInfoPanel=false", () => ui.ShowInfoPanel(false) },
            { "scrol", heli.scrol }
        };
    }

    /// <summary>
    /// Sets the pose relative to the parent, so a child at (0, 2, 0) stays 2 above the helicopter
    /// wherever it goes; roll is in degrees about the local z axis.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 position, float roll)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = position;
        child.transform.localRotation = Quaternion.Euler(0, 0, roll);
        return child;
    }

    static Transform Waypoint(float x, float z)
    {
        Transform t = new GameObject("Waypoint").transform;
        t.position = new Vector3(x, 0, z);
        return t;
    }

    // Keys and values are set first, then the contacts and clicks happen once, then the frames run.
    public void Line(string line)
    {
        // A trailing star and count sets the number of frames: "W Space *50" runs 50 frames with W
        // and Space held. Without it one frame runs, and *0 applies the words but runs none.
        Match repeat = Regex.Match(line, @"\*(\d+)\s*$");
        int frames = repeat.Success ? int.Parse(repeat.Groups[1].Value) : 1;
        List<Action> now = new List<Action>();
        // Keys are held only during the line that names them, while axes and Slider values are not
        // reset here and carry over to later lines.
        Input.held.Clear();
        foreach (string word in line.Substring(0, repeat.Success ? repeat.Index : line.Length).Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = word.Split('=');
            KeyCode key;
            if (clicks.ContainsKey(word))
            {
                now.Add(clicks[word]);
            }
            else if (kv[0] == "Slider")
            {
                heli.s.value = float.Parse(kv[1]);
            }
            else if (kv.Length == 2)
            {
                CrossPlatformInputManager.SetAxis(kv[0], float.Parse(kv[1]));    // Horizontal, Vertical
            }
            else if (Enum.TryParse(word, out key))
            {
                // Enum.TryParse is case-sensitive here, so "space" is an unknown word while
                // "Space" holds the space key.
                Input.held.Add(key);
            }
            else
            {
                Console.Error.WriteLine("unknown word: " + word);
            }
        }
        // A click on the very first line reaches the scripts before their Start, which only the
        // first Host.Frame calls.
        now.ForEach(click => click());
        for (int i = 0; i < frames; i++)
        {
            // Each frame moves Time.time on by 0.02, so *50 adds 1.00 to the t of the status.
            Host.Frame();
        }
    }

    // Angles from -180 to 180.
    static float Signed(float angle)
    {
        return angle > 180 ? angle - 360 : angle;
    }

    /// <summary>
    /// Gives one line of fixed-format fields. text shows "hidden" when the engine force text's
    /// object is inactive, and roll is the left wheel's anti-roll force alone.
    /// </summary>
    public string Status()
    {
        Vector3 p = heli.transform.position, e = heli.transform.rotation.eulerAngles, cam = look.transform.rotation.eulerAngles;
        Text text = ui.EngineForceView;
        return $"t={Time.time:0.00} pos={p.x:0.00}/{p.y:0.00}/{p.z:0.00} heading={Signed(e.y):0.0} tilt={Signed(e.x):0.0}/{Signed(e.z):0.0}"
            + $" engine={heli.EngineForce:0.00} rotor={heli.MainRotorController.RotarSpeed:0.0}/{heli.SubRotorController.RotarSpeed:0.0}"
            + $" pitch={heli.HelicopterSound.pitch:0.00} sound={(heli.HelicopterSound.enabled ? "on" : "off")} ground={(heli.IsOnGround ? "true" : "false")}"
            + $" text=\"{(text.gameObject.activeSelf ? text.text : "hidden")}\" stretcher={(heli.stretcher.activeSelf ? "shown" : "hidden")}"
            + $" level=\"{Application.loadedLevelName}\" camera={Signed(cam.x):0.0}/{Signed(cam.y):0.0}"
            + $" walker={walker.GetFloat("Speed"):0.00}/{walker.GetFloat("Direction"):0.0} roll={bar.wheel1.AntiRollBarForce:0.0}";
    }
}

static class Program
{
    static void Main()
    {
        Scene scene = new Scene();
        string line;
        // ReadLine gives null at the end of input, which ends the run; each line read gets exactly
        // one status line.
        while ((line = Console.ReadLine()) != null)
        {
            scene.Line(line);
            Console.WriteLine(scene.Status());
        }
    }
}
