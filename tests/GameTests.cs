/*
 * Runs a Scene through text lines, each naming inputs and a frame count, then checks the status
 * text, rigidbody values, saved prefs and console output that result. Sees runs one line and
 * asserts parts of Scene.Status. LiftOff builds on Sees to get the helicopter airborne, and the
 * flight tests start from it. Every test works on the Scene held in a field. Logged points Console
 * output at a StringWriter so that ad messages can be counted.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;
using Xunit;

// The stand-in holds static state: one test at a time, each from a clean scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new GameTests for every test, so each test gets its own Scene.
    /// </summary>
    readonly Scene s = new Scene();

    // Types the line into the scene and reads the status line after it.
    void Sees(string line, params string[] expected)
    {
        s.Line(line);
        foreach (string e in expected)
        {
            // Assert.Contains checks for a substring, so several expected parts can match one
            // status line with other fields between them.
            Assert.Contains(e, s.Status());
        }
    }

    Rigidbody Body { get { return s.heli.HelicopterModel; } }

    // Lifted off for real: the slider raises the engine until lift beats gravity.
    void LiftOff()
    {
        // The engine reaches 55.00 here, which is the slider's 0.5 times the 110 frames.
        Sees("Slider=0.5*110", "engine=55.00", "sound=on ground=false");
    }

    [Fact]
    public void CameraTurnsTowardItsTargetDampedOrAtOnce()
    {
        // From (0, 5, -20) the helicopter at the origin lies 14.04 degrees down.
        Sees("", "camera=1.7/0.0");
        s.look.smooth = false;
        Sees("", "camera=14.0/0.0");
        // With no target, the camera keeps whatever rotation it is given, here identity.
        s.look.Target = null;
        s.look.transform.rotation = Quaternion.identity;
        Sees("", "camera=0.0/0.0");
    }

    // Helicopter

    [Fact]
    public void SpeedKeysSetEngineForceRotorsAndPitch()
    {
        Sees("Space*10", "engine=1.00 rotor=80.0/40.0 pitch=0.05");
        // The rotor turned at 8, 16 ... 80 degrees a second, a frame each.
        Assert.Equal(8.8f, s.heli.MainRotorController.transform.localRotation.eulerAngles.y, 2);
        Sees("LeftShift", "engine=0.48");
        // A second press brings the force to zero and not below, and the rotors and pitch drop
        // with it.
        Sees("LeftShift", "engine=0.00 rotor=0.0/0.0 pitch=0.00");
        // A force set directly still changes pitch on the next frame.
        s.heli.EngineForce = 30;
        Sees("", "pitch=1.20");
    }

    [Fact]
    public void EngineTextShowsTheForceUnlessTheInfoPanelIsShown()
    {
        Sees("Space*10", "text=\"1.0\"");
        Sees("ShowInfoPanel=true", "text=\"hidden\"");
        Sees("ShowInfoPanel=false", "text=\"1.0\"");
    }

    [Fact]
    public void LiftAddsTheSliderToEngineForceAndFadesWithHeight()
    {
        LiftOff();
        // From 40% of EffectiveHeight up, gravity alone acts.
        s.heli.transform.position = new Vector3(0, 40, 0);
        Body.velocity = Vector3.zero;
        s.Line("");
        // One 0.02 s frame of gravity alone gives -9.81 × 0.02 = -0.1962 m/s, checked to four
        // decimals.
        Assert.Equal(-9.81f * 0.02f, Body.velocity.y, 4);
    }

    [Fact]
    public void FlightKeysMoveAndTurnTheAirborneHelicopter()
    {
        LiftOff();
        s.Line("W*10");
        Assert.True(Body.velocity.z > 0);
        s.Line("E*10");
        Assert.True(Body.angularVelocity.y > 0);
        s.Line("Q*30");
        Assert.True(Body.angularVelocity.y < 0);
    }

    [Fact]
    public void DirectionKeysOnTheGroundOnlyDecay()
    {
        // hMove is private, so the test reads and writes it by reflection.
        FieldInfo hMove = typeof(HelicopterController).GetField("hMove", BindingFlags.Instance | BindingFlags.NonPublic);
        hMove.SetValue(s.heli, new Vector2 { x = 0.5f, y = 0.5f });
        s.Line("W D*5");
        s.Line("*5");
        Vector2 move = (Vector2)hMove.GetValue(s.heli);
        // After five frames holding W and D and five with no keys, 0.5 has fallen to 0.3 on both
        // axes, so the held keys added nothing on the ground.
        Assert.Equal(0.3f, move.x, 4);
        Assert.Equal(0.3f, move.y, 4);
    }

    [Fact]
    public void StickMovesAndTurnsOnlyTheAirborneHelicopter()
    {
        // On the ground, twenty frames of full stick leave position and heading unchanged.
        Sees("Horizontal=1 Vertical=1*20", "pos=0.00/0.00/0.00 heading=0.0");
        LiftOff();
        s.Line("*20");
        Assert.True(Body.velocity.z > 0);
        Assert.True(Body.angularVelocity.y > 0);
    }

    [Fact]
    public void StickPushesLeftAsHardAsRightAndPullsBack()
    {
        LiftOff();
        // 0.42 x ForwardForce for 0.02 s, and a little more by the roll.
        Sees("Horizontal=-1 Vertical=1");
        Assert.Equal(-0.086f, Body.velocity.x, 3);
        Sees("Horizontal=0 Vertical=-1*10");
        Assert.True(Body.velocity.z < 0);
    }

    [Fact]
    public void TiltLeansTheModelAndKeepsItsHeading()
    {
        LiftOff();
        s.heli.transform.rotation = Quaternion.Euler(0, 30, 0);
        Sees("W*20", "heading=30.0 tilt=1.4/0.0");
        Sees("D*20", "tilt=2.2/-2.0");
    }

    [Fact]
    public void TouchingTheFloorIsGroundAndLeavingItIsFlight()
    {
        s.heli.IsOnGround = false;
        // With the flag forced off, two frames standing on the floor set it back, and the sound
        // goes off.
        Sees("*2", "sound=off ground=true");
        LiftOff();
    }

    [Fact]
    public void OnlyATriggerTaggedHeliparkShowsTheStretcher()
    {
        Collider other = new GameObject("Pad").AddComponent<Collider>();
        other.gameObject.tag = "helipark";
        // The trigger message reaches the helicopter before any frame and leaves the stretcher
        // hidden; it only shows after the Helipark line.
        s.heli.gameObject.SendMessage("OnTriggerEnter", other);
        Sees("", "stretcher=hidden");
        Sees("Helipark", "stretcher=shown");
    }

    [Fact]
    public void HardleHitEndsTheGameHalfASecondLater()
    {
        PlayerPrefs.SetInt("Earning", 7);
        PlayerPrefs.SetInt("Time", 9);
        // After 24 frames the level text is still empty. The 25th frame, 0.5 s at 0.02 s a frame,
        // shows Game Over and clears both saved values.
        Sees("Hardle*24", "level=\"\"");
        Sees("", "level=\"Game Over\"");
        Assert.Equal(0, PlayerPrefs.GetInt("Earning") + PlayerPrefs.GetInt("Time"));
        Assert.Equal("GameOver", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void ScrolLiftsOnUpArrowAndTheScreenNeverSleeps()
    {
        Sees("Slider=0.5 scrol", "engine=0.50");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        s.Line("UpArrow scrol");
        Assert.True(s.heli.EngineForce > 1);
    }

    // Traffic: the first waypoint lies 5 m left and 10 m ahead of the walker.

    [Fact]
    public void WalkerHeadsForItsWaypointAndKeepsItsConstraints()
    {
        Rigidbody body = s.walker.GetComponent<Rigidbody>();
        body.constraints = 0;
        Sees("", "walker=1.00/-20.1");
        // The three rotation freezes that the test cleared are back after one frame.
        Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ, body.constraints);
    }

    [Fact]
    public void WalkerBrakesAboveTopSpeed()
    {
        Rigidbody body = s.walker.GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 5);
        Sees("", "walker=0.00/");
        s.walker.transform.rotation = Quaternion.Euler(0, -90, 0);
        body.velocity = new Vector3(-5, 0, 0);
        // Turned to face -x and moving that way at the same 5 m/s, the walker again reads 0.00.
        Sees("", "walker=0.00/");
    }

    static float RollRate(Scene car)
    {
        car.Line("*3");
        // The roll rate is the bar body's angular velocity about z after three frames.
        return car.bar.GetComponent<Rigidbody>().angularVelocity.z;
    }

    [Fact]
    public void AntiRollBarPushesTheLowerWheelUpAndTheOtherDown()
    {
        // The car stands rolled to the left: wheel1 is the lower one.
        float rate = RollRate(s);
        Assert.True(s.bar.wheel1.AntiRollBarForce > 0);
        // The two wheels get forces of equal size and opposite sign.
        Assert.Equal(-s.bar.wheel1.AntiRollBarForce, s.bar.wheel2.AntiRollBarForce);
        Scene without = new Scene();
        without.bar.coefficient = 0;
        // A second scene whose bar has zero coefficient must roll at a higher rate than this one.
        Assert.True(rate < RollRate(without));
    }

    // Ads

    // How often the line's frames log the text.
    int Logged(string line, string text)
    {
        StringWriter log = new StringWriter();
        // Console output goes to the StringWriter from here on, so the count covers what the
        // line's frames write.
        Console.SetOut(log);
        s.Line(line);
        // Splitting on the text gives one piece more than it has occurrences: "a X b X" splits
        // into three pieces, so the count is two.
        return log.ToString().Split(text).Length - 1;
    }

    [Fact]
    public void AdsStartInitialisesUnityAdsOnce()
    {
        new GameObject("MoreAds").AddComponent<AdsManager>();
        // After the AdsManager is added, one frame logs the init message exactly once.
        Assert.Equal(1, Logged("", "Unity Ads initialized"));
    }

    [Fact]
    public void BannerButtonShowsOneBannerPerClick()
    {
        // Across the line's three frames, the banner message is logged once.
        Assert.Equal(1, Logged("AdmobBanner*3", "AdMob banner shown"));
    }

    [Fact]
    public void InterstitialButtonShowsAnInterstitial()
    {
        Assert.Equal(1, Logged("AdmobInter", "AdMob interstitial shown"));
    }

    [Fact]
    public void UnityAdsButtonShowsAVideoOrFallsBackToTheInterstitial()
    {
        // Clicked before the first frame, Unity Ads is not initialised yet.
        Assert.Equal(1, Logged("UnityAds", "AdMob interstitial shown"));
        // By the second click a frame has run and Unity Ads is ready, so the video plays instead.
        Assert.Equal(1, Logged("UnityAds", "Unity Ads video shown"));
    }
}
