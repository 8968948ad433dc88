/*
 * Runs the example program with chosen arguments, then checks both its printed report and the
 * objects it leaves behind. Those objects stay readable after Main returns because the engine
 * keeps them in a static list until the next Reset. Run captures the console output, while Count
 * and Faces turn that output and the transforms into values to assert on. The tests cover the game
 * scripts' effects on parking, the train crossing, challenges, the rating panel and the ad calls.
 * Tests that call Play after Run continue the same scene from where Main left it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One class, so the tests run one at a time: the stand-in engine is static.
public class GameTests
{
    /// <summary>
    /// Redirects the console without restoring it and drops carriage returns, so assertions on "\n"
    /// hold whatever line ending WriteLine uses.
    /// </summary>
    static string Run(params string[] args)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main(args);
        return output.ToString().Replace("\r", "");
    }

    /// <summary>
    /// Counts non-overlapping literal occurrences; escaping stops characters such as brackets and
    /// dots from acting as regex syntax.
    /// </summary>
    static int Count(string output, string line) => Regex.Matches(output, Regex.Escape(line)).Count;

    /// <summary>
    /// Both vectors are unit length, so a dot product above 0.999 means the facing is within about
    /// 2.6 degrees of the direction to the target.
    /// </summary>
    static void Faces(Transform from, Transform to) =>
        Assert.True(Vector3.Dot(from.forward, (to.position - from.position).normalized) > 0.999f);

    [Fact]
    public void ParkingFinishesTheLevel()
    {
        // Native_Small puts up a banner first; the later assertions expect parking to remove the
        // GamePlay banner and leave only Complete.
        var output = Run("3", "Native_Small", "park");
        Assert.Contains("time7", output);
        Assert.Contains("Total_Time: 7, spot colour: RGBA(0, 0, 0, 0)", output);
        Assert.Contains("panels: GamePlay_Panel hidden Pause_Panel hidden Complete_Panel shown", output);
        Assert.Equal(1, Count(output, "Unity Ads ad shown"));
        Assert.Contains("AdMob native GamePlay removed", output);
        Assert.Contains("banners: Complete", output);
        Assert.Contains("prefs: lock4=4", output);
        Assert.Contains("timeScale: 0.001", output);
        Assert.Contains("car held", output);
        var camera = GameObject.FindGameObjectWithTag("RCamera").transform;
        Assert.NotEqual(new Vector3(0, 10, 20), camera.position);
        Faces(camera, Object.FindObjectOfType<parking>().transform);
    }

    [Theory]
    [InlineData("8", "9")]
    [InlineData("11", "12")]
    public void ParkingInScenes8And11LoadsTheNextScene(string scene, string next)
    {
        var output = Run(scene, "park");
        Assert.Contains("LoadLevel " + next, output);
        Assert.Contains("Complete_Panel hidden", output);
        // An empty list after "prefs: " means no lock or Rateus pref became nonzero.
        Assert.Contains("prefs: \n", output);
        Assert.DoesNotContain("Unity Ads ad shown", output);
    }

    [Fact]
    public void ParkingWithAdsOffShowsNoInterstitial()
    {
        var output = Run("3", "Ads=1", "park");
        Assert.Contains("Complete_Panel shown", output);
        Assert.DoesNotContain("ad shown", output);
        Assert.DoesNotContain("interstitial shown", output);
    }

    [Fact]
    public void CameraStaysArrowAimsWheelsTurnSignMovesBetweenItsEnds()
    {
        var output = Run("3");
        Assert.Contains("prefs: \n", output);
        var camera = GameObject.FindGameObjectWithTag("RCamera").transform;
        var wheel = Object.FindObjectOfType<Wheel_Rotation>().transform;
        var facing = wheel.forward;
        Assert.Contains("Rotating_Sign at (1.00, 0.00, 5.00)", output);
        // A rotate with neither end assigned must get through a frame, because an exception in
        // Update would escape through reflection and fail the test. It must also stay where it was
        // put.
        var unassigned = new GameObject("Unassigned_Sign").AddComponent<rotate>();
        unassigned.transform.position = new Vector3(5, 0, 5);
        Program.Play(0.04f);
        Assert.Equal(new Vector3(0, 10, 20), camera.position);
        Assert.Equal(Vector3.forward, camera.forward);
        Faces(Object.FindObjectOfType<Arrow_Look>().transform, Object.FindObjectOfType<parking>().transform);
        // One frame must turn the wheel's facing by 20 degrees: the dot with the old facing is cos
        // 20° ≈ 0.940, compared to three decimals.
        Assert.Equal(MathF.Cos(20 * MathF.PI / 180), Vector3.Dot(facing, wheel.forward), 3);
        Assert.Equal(new Vector3(5, 0, 5), unassigned.transform.position);
    }

    [Fact]
    public void CrossingHoldsTheCarWhileTheTrainPasses()
    {
        Run("3");
        var crossing = Object.FindObjectOfType<Crossing_roads>();
        var car = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
        crossing.gameObject.SendMessage("OnTriggerEnter", Object.FindObjectOfType<Collider>());
        // Five seconds is 125 frames; at speed 20 that covers 100 units, from x -107 to -7, which
        // matches when the train moves in every frame at time scale 1.
        Program.Play(5);
        Assert.True(car.isKinematic);
        Assert.Equal("Close", crossing.Crossing_barrier.GetComponent<Animator>().state);
        Assert.True(crossing.barrier_camera.activeSelf);
        Assert.True(crossing.Sounds.isPlaying);
        Assert.True(crossing.Train.activeSelf);
        Assert.Equal(-7f, crossing.Train.transform.position.x, 1);
        // Nine more seconds bring the total to 14, past the 10.7 seconds the train needs to reach
        // x 107.
        Program.Play(9);
        Assert.False(car.isKinematic);
        Assert.Equal("Open", crossing.Crossing_barrier.GetComponent<Animator>().state);
        Assert.False(crossing.barrier_camera.activeSelf);
        Assert.False(crossing.Train.GetComponent<movetowards>().enabled);
        Assert.False(crossing.Train.activeSelf);
        Assert.Equal(new Vector3(-107f, 0.1f, -91.74f), crossing.Train.transform.position);
    }

    [Fact]
    public void CrossingStartsOnPasses1And7Only()
    {
        // Each cross word also plays 14 seconds; six passes give one crossing sound, and a seventh
        // gives a second.
        Assert.Equal(1, Count(Run("3", "cross", "cross", "cross", "cross", "cross", "cross"), "Crossing_Sound plays"));
        Assert.Equal(2, Count(Run("3", "cross", "cross", "cross", "cross", "cross", "cross", "cross"), "Crossing_Sound plays"));
    }

    /// <summary>
    /// Seven flags: the five challenges, then the two free modes, in the order Main built them.
    /// </summary>
    static bool[] Loaded()
    {
        var loader = Object.FindObjectOfType<Challenge_Loader>();
        return loader.Challenges.Concat(loader.freemodes).Select(c => c.activeSelf).ToArray();
    }

    [Theory]
    [InlineData(2, 1)]
    [InlineData(10, 5)]
    public void ChallengeLoadsWithItsArrowOnTheGoal(int challenge, int loaded)
    {
        Run("3", "Challenge=" + challenge);
        // Only the loaded index may be active: Challenge=2 maps to the second challenge and 10 to
        // the first free mode.
        Assert.Equal(Enumerable.Range(0, 7).Select(i => i == loaded), Loaded());
        Faces(Object.FindObjectOfType<Arrow_Look_Challenge>().transform, Object.FindObjectOfType<Completing_Challenge>().transform);
    }

    [Fact]
    public void ChallengeOfAnotherValueLoadsNothing()
    {
        Run("3", "Challenge=7");
        Assert.DoesNotContain(true, Loaded());
    }

    [Fact]
    public void RateUsOpensTheStoreAndIsSaved()
    {
        Run("3", "lock4=4");
        Assert.True(Object.FindObjectOfType<Rateus>().Rateuspanel.activeSelf);
        // The second Run starts from a Reset, so the stored Rateus value can only come from the
        // RateUs message in this run.
        var output = Run("3", "lock4=4", "RateUs");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.sampleapp", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Rateus"));
        Assert.False(Object.FindObjectOfType<Rateus>().Rateuspanel.activeSelf);
    }

    [Fact]
    public void RateUsStaysHiddenWhenRatedOrUnlockedLess()
    {
        foreach (var prefs in new[] { new[] { "3", "lock4=4", "Rateus=1" }, new[] { "3", "lock4=3" } })
        {
            Run(prefs);
            Assert.False(Object.FindObjectOfType<Rateus>().Rateuspanel.activeSelf);
        }
        // Answering NO hides the panel without storing a rating.
        Run("3", "lock4=4", "NO");
        Assert.False(Object.FindObjectOfType<Rateus>().Rateuspanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Rateus"));
    }

    [Fact]
    public void InterstitialsShowAndReload()
    {
        // Two AdMob and two Heyzap requests each show twice, so each network's interstitial has to
        // be fetched again after it is shown, because these SDK classes clear readiness on show.
        var output = Run("3", "Admob_Ad", "Admob_Ad", "HeyZap_Ad", "HeyZap_Ad", "Unity_Ad", "Startapp_Ad");
        Assert.Equal(2, Count(output, "AdMob interstitial shown"));
        Assert.Equal(2, Count(output, "Heyzap interstitial shown"));
        Assert.Equal(1, Count(output, "Unity Ads ad shown"));
        Assert.Equal(1, Count(output, "StartApp ad shown"));
    }

    [Fact]
    public void NativeBannersShowLeftOrRightAndAreRemovedByName()
    {
        // The boolean after the colon picks the side: false gives TOP_LEFT and true gives
        // TOP_RIGHT. Removing Pause by name then leaves only Failed.
        var output = Run("3", "Native_Large_Pause:false", "Native_Large_Failed:true", "remove_Large_Pause");
        Assert.Contains("AdMob native Pause shown 300x360 TOP_LEFT", output);
        Assert.Contains("AdMob native Failed shown 300x360 TOP_RIGHT", output);
        Assert.Contains("banners: Failed", output);
    }

    [Fact]
    public void RemoveAllNativeRemovesEveryBanner()
    {
        // Five banners go up under five names, so Remove_all_Native must remove all five and leave
        // the list empty.
        var output = Run("3", "Native_Small", "Native_small_top_Center", "Native_Large_Complete:true", "Native_Large_Failed:true",
            "Native_Large_Pause:true", "Remove_all_Native");
        Assert.Equal(5, Count(output, "removed"));
        Assert.Contains("banners: \n", output);
    }
}
