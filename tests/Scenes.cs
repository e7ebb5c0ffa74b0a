// What the app does, driven through the example's scenes as a player would: input commands, then the
// printed screen or the state of the objects.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the scene tests: every print of the program goes into one StringWriter per Load, and
/// from marks where the latest batch of commands began, so output and Gui read slices of that text.
/// </summary>
public class Play
{
    StringWriter writer;
    /// <summary>
    /// Offset into the writer's text; Load sets it to 0 so output also covers the scene's first
    /// frame, while Run moves it to the end before its own commands.
    /// </summary>
    int from;

    protected void Load(string scene, params string[] commands)
    {
        // Console is process-wide, which is why the assembly turns off parallel tests; a fresh
        // writer per Load keeps one test's prints out of the next.
        Console.SetOut(writer = new StringWriter());
        from = 0;
        Program.Load(scene);
        foreach (var c in commands) Program.Run(c);
    }

    protected void Run(params string[] commands)
    {
        // Taken before the commands run, so output holds only what these commands printed.
        from = writer.ToString().Length;
        foreach (var c in commands) Program.Run(c);
    }

    // What the last commands printed, and the screen drawn last.
    protected string output => writer.ToString().Substring(from);
    /// <summary>
    /// Everything from the last "GUI:" to the end, so the latest drawn screen plus anything printed
    /// after it; if nothing has printed "GUI:", LastIndexOf gives -1 and Substring throws.
    /// </summary>
    protected string Gui => writer.ToString().Substring(writer.ToString().LastIndexOf("GUI:"));
    protected static Transform Find(string name) => GameObject.Find(name).transform;
    protected static T Get<T>(string name) where T : Component => (T)Find(name).GetComponent(typeof(T));
    protected static string Look(string name) => Program.Describe(GameObject.Find(name));
}

public class DragonScene : Play
{
    /// <summary>
    /// Screen points inside the buttons: START is drawn at [220 310 200 80], and 300, 340 falls in
    /// x 220 to 420 and y 310 to 390.
    /// </summary>
    const string Start = "click 300 340", Help = "click 550 920";

    [Fact]
    public void WelcomeThenStartSetsTheGameGoing()
    {
        Load("dragon");
        Assert.Contains("Button [220 310 200 80] START", Gui);
        Assert.Contains("Button [220 500 200 80] DEMO", Gui);
        Run(Start, "wait 2");
        Assert.Contains("parent dummyDragon", Look("dragon"));
        Assert.DoesNotContain("START", Gui);
        Assert.Contains("POINT TARGET", Gui);
    }

    [Fact]
    public void FocusedFieldMovesTheSignUpUpAndBack()
    {
        Load("dragon", "click 100 750", "wait 0.1");
        Assert.Contains("TextField [40 150 400 60] |", Gui);
        Assert.DoesNotContain("START", Gui);
        // Compared as text, so this relies on Vector3 printing two decimals in the invariant
        // culture.
        Assert.Equal("(20.00, 20.00, 20.00)", Find("dummyCamera").localPosition.ToString());
        Run("click 10 10", "wait 0.1");
        // After the field rectangle comes the end of the line, so the unfocused field now draws no
        // text, where it drew | while focused at y 150.
        Assert.Contains("TextField [40 730 400 60] \n", Gui);
        Assert.Contains("START", Gui);
    }

    [Fact]
    public void HelpOpensTheVideoAndTheShopAndBackReturns()
    {
        Load("dragon", Start, Help, "click 100 540", "click 500 540");
        Assert.Contains("Texture [40 420 560 80] icons", output);
        Assert.Contains("OpenURL http://www.dragon-app.example/dragon/video.html", output);
        Assert.Contains("OpenURL http://www.dragon-app.example/dragon/shop.html", output);
        Run(Help, "wait 0.1");
        Assert.Contains("START", Gui);
    }

    [Fact]
    public void TargetOkWithOneBlipWhileTheCrossIsSeen()
    {
        Load("dragon", Start, "show demoCard", "scale crossButton 0 0 1", "wait 0.5");
        Assert.Contains("TARGET OK", Gui);
        // Splitting on the phrase gives one more piece than it has occurrences; skipping the first
        // piece leaves one per occurrence, e.g. "a play blip b" gives ["a ", " b"], one left, so
        // Single asserts exactly one blip.
        Assert.Single(output.Split("play blip").Skip(1));
        Run("wait 1");
        Assert.DoesNotContain("TARGET OK", Gui);
    }

    [Fact]
    public void BannerFourSecondsAfterTheCardOpensTheShopAndStaysFiveMore()
    {
        Load("dragon", Start, "show demoCard", "scale crossButton 0 0 1", "wait 3.9");
        Assert.DoesNotContain("banner", output);
        // 3.9 plus 0.2 puts the clock past four seconds since the card was shown, so the banner
        // must now be up and a touch at 300, 100 inside its [0 765.4 640 130.6] rectangle is
        // expected to open the shop.
        Run("wait 0.2", "touch 300 100");
        Assert.Contains("Texture [0 765.4 640 130.6] banner", output);
        Assert.Contains("OpenURL http://www.dragon-app.example/dragon/shop.html", output);
        // The card is hidden, yet the banner is expected to stay: still shown after 4.8 s and gone
        // by 5.2 s.
        Run("hide demoCard", "wait 4.8");
        Assert.Contains("banner", Gui);
        Run("wait 0.4");
        Assert.DoesNotContain("banner", Gui);
    }

    [Fact]
    public void EscapeQuits()
    {
        Load("dragon", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void DragonGlidesThenTakesOffAndFliesToItsMark()
    {
        Load("dragon");
        Assert.Contains("animation glide", Look("dragon"));
        Run(Start, "wait 0.5");
        Assert.Contains("animation takeoff", Look("dragon"));
        Run("wait 1.5");
        Assert.Contains("position (0.00, 3.00, 0.00)", Look("dragon"));
        Assert.Contains("animation fly", Look("dragon"));
    }

    [Fact]
    public void DragonLandsWhenHorizontalAndFliesAgainAfter()
    {
        Load("dragon", Start, "move gravityAndroid 0 -10 0", "wait 3");
        Assert.Contains("position (0.00, 0.00, 0.00)", Look("dragon"));
        Assert.Contains("animation idle", Look("dragon"));
        Run("move gravityAndroid 0 0 10", "wait 3");
        Assert.Contains("position (0.00, 3.00, 0.00)", Look("dragon"));
        Assert.Contains("animation fly", Look("dragon"));
    }

    [Fact]
    public void FireOnlyAfterItsLatencyThenAllBackOnRelease()
    {
        // The test sets crossLanguage's position directly to drive the scripts; with y at 1 it
        // expects no jet after 0.4 s, and fire, the jaw open at 50 degrees and keyFire hidden by
        // 0.6 s.
        Load("dragon", Start, "wait 1", "move crossLanguage 0 1 0", "wait 0.4");
        Assert.Contains("emit False", Look("jet1"));
        Run("wait 0.2");
        Assert.Contains("emit True", Look("jet2"));
        Assert.Contains("euler (50.00, 0.00, 0.00)", Look("jaw"));
        Assert.Contains("renderer off", Look("keyFire"));
        // Setting the position back must undo all of it in the very next frame.
        Run("move crossLanguage 0 0 0");
        Assert.Contains("emit False", Look("jet1"));
        Assert.Contains("euler (0.00, 0.00, 0.00)", Look("jaw"));
    }

    [Fact]
    public void EyeLooksAtTheCameraAndCrossLoopsKeepingItsDistance()
    {
        Load("dragon", Start, "wait 1", "move crossLanguage 1 0 0", "scale crossLanguage 1 0 0", "wait 0.6");
        Assert.Equal(Find("lookAtMeCamera").position, Find("lookAtMe").position);
        Assert.Contains("animation loopturn", Look("dragon"));
        Run("wait 2");
        // The xUnit double overload with precision 2 rounds both values to two decimals: the
        // dragon's height is expected to equal its distance to ARCamera minus 15.
        Assert.Equal(Vector3.Distance(Find("dummyDragon").position, Find("ARCamera").position) - 15, Find("dummyDragon").position.y, 2);
        Run("move crossLanguage 0 0 0", "scale crossLanguage 0 0 0", "wait 1.5");
        Assert.Equal(Find("lookAtMeFront").position, Find("lookAtMe").position);
        Assert.Contains("animation fly", Look("dragon"));
        // Setting the public field directly, with no input command, is expected to start the loop
        // again.
        Get<s_button_manager>("buttonManager").simulaTastoCroce = true;
        Run("wait 0.6");
        Assert.Contains("animation loopturn", Look("dragon"));
    }

    [Fact]
    public void GravityCubeFollowsTheSensorAndTheBubbleTurns()
    {
        Load("dragon", "wait 3");
        Assert.Contains("position (-1.80, 0.00, 6.00)", Look("gravityCube"));
        Assert.Contains("euler (0.00, 343.30, 0.00)", Look("bubble"));
        Run("move gravityAndroid 0 -10 0", "wait 3");
        Assert.True(s_lookat_gravity.orizzontale);
        Assert.Contains("euler (0.00, 90.00, 0.00)", Look("bubble"));
        Run("move gravityAndroid 0 0 10", "wait 3");
        Assert.False(s_lookat_gravity.orizzontale);
    }

    [Fact]
    public void EitherTrackedTargetShowsTheDragon()
    {
        Load("dragon", "show tshirt", "show demoCard", "hide tshirt");
        Assert.Contains("renderer on", Look("dragonMesh"));
        Run("hide demoCard");
        Assert.Contains("renderer off", Look("dragonMesh"));
    }

    [Fact]
    public void LampFollowsTheSensorAndItsDragonFlies()
    {
        Load("dragon", "wait 1");
        Assert.Contains("renderer on red", Look("lamp"));
        Assert.Contains("animation none", Look("lampDragon"));
        Run("show demoCard");
        Assert.Contains("renderer on green", Look("lamp"));
        Assert.Contains("animation fly", Look("lampDragon"));
    }

    [Fact]
    public void JetLightFlickersAndJitters()
    {
        Load("dragon");
        var colour = Get<Light>("jetLight").color;
        var position = Find("jetLight").position;
        Run("wait 0.3");
        // Both values are copied before the wait; colour and position must change in 0.3 s, while
        // the position stays within 0.02 of where it was.
        Assert.NotEqual(colour, Get<Light>("jetLight").color);
        Assert.NotEqual(position, Find("jetLight").position);
        Assert.InRange(Vector3.Distance(position, Find("jetLight").position), 0, 0.02f);
    }

    [Fact]
    public void ReadoutsShowTheCubesPosition()
    {
        Load("dragon", "wait 1");
        var p = Find("gravityCube").position;
        // Each coordinate is formatted with the current culture's default ToString and compared
        // with valueX, valueY and valueZ in that order.
        Assert.Equal(new[] { p.x.ToString(), p.y.ToString(), p.z.ToString() }, new[] { "valueX", "valueY", "valueZ" }.Select(n => Get<TextMesh>(n).text));
    }

    [Fact]
    public void TouchOnTheTrackerTextureOpensSupport()
    {
        Load("dragon", "touch 520 20", "touch 520 920");
        // Same counting as the blip test: of the two touches only one, at 520, 20 or at 520, 920,
        // may open the support page.
        Assert.Single(output.Split("OpenURL http://www.tracker-support.example/support").Skip(1));
    }

    [Fact]
    public void RitaraGuiIsScaledToTheScreen()
    {
        Load("dragon");
        Assert.Contains("position (20.00, 35.56, 0.00)", Look("ritaraGui"));
    }

    [Fact]
    public void GestioneParentGoesUnderDummyCamera()
    {
        Load("dragon");
        Assert.Contains("parent dummyCamera", Look("dragonParent"));
    }

    [Fact]
    public void GuiTextDragonDrawsItsLabels()
    {
        Load("dragon");
        Assert.Contains("Label [10 10 300 20] Use the WASD keys  to move", Gui);
        Assert.Contains("Label [10 30 300 20] Hold 'Shift' to run", Gui);
        Assert.Contains("Label [10 50 300 20] Press the keys 1-9 to test extra animations", Gui);
    }
}

public class SignUp : Play
{
    /// <summary>
    /// Static initializer: runs once, before the first SignUp test, so all of them share one server
    /// on one port for the whole run.
    /// </summary>
    static readonly int server = Serve();
    const string Field = "click 100 750", Submit = "click 500 170";

    static int FreePort()
    {
        // Port 0 lets the system pick a free port; the listener is stopped at once so the port is
        // free again, either for the server to bind or to be a port where nothing listens.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static int Serve()
    {
        int port = FreePort();
        // Blocks until the server is listening; it is never stopped.
        Newsletter.Create(port.ToString()).StartAsync().Wait();
        return port;
    }

    /// <summary>
    /// WWW makes a new HttpClient per request, so each later post goes through this proxy and
    /// reaches the local server whatever host the app's address names.
    /// </summary>
    static void ProxyTo(int port) => HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);

    [Fact]
    public void WellFormedAddressIsPostedAndAlmostShows()
    {
        ProxyTo(server);
        Load("dragon", Field, "type me@mail.org", Submit, "wait 0.1");
        Assert.Contains("subscribed me@mail.org", output);
        Assert.Contains("Box [40 300 560 120] Almost done", Gui);
    }

    [Fact]
    public void NoServerGivesRetryWhichPostsAgain()
    {
        // Nothing listens on a fresh free port, so the post fails and the sign-up is expected to
        // offer RETRY; 300, 450 then falls inside that button's [220 430 200 80].
        ProxyTo(FreePort());
        Load("dragon", Field, "type again@mail.org", Submit, "wait 0.1");
        Assert.Contains("Button [220 430 200 80] RETRY", Gui);
        ProxyTo(server);
        Run("click 300 450", "wait 0.1");
        Assert.Contains("subscribed again@mail.org", output);
        Assert.Contains("Almost done", Gui);
    }

    [Fact]
    public void BadOrEmptyAddressPostsNothing()
    {
        ProxyTo(server);
        // me@mail has no dot after the @, so it fails the pattern; the second Submit follows with
        // nothing typed; neither may reach the server, and the sign-up must close back to START.
        Load("dragon", Field, "type me@mail", Submit, "wait 0.1", Field, Submit, "wait 0.1");
        Assert.DoesNotContain("subscribed", output);
        Assert.Contains("START", Gui);
    }

    [Fact]
    public void TextBoxShowsTheAddressAndSubmitsAWellFormedOne()
    {
        ProxyTo(server);
        Load("textbox", "click 300 420", "type box@mail", "wait 0.1");
        Assert.Equal("box@mail", Get<GUIText>("textBox").text);
        Assert.DoesNotContain("Submit", Gui);
        // box@mail alone had no Submit button; with .org added the address matches, and 500, 110
        // falls inside the Submit button at [450 100 100 30].
        Run("type .org", "wait 0.1", "click 500 110", "wait 0.1");
        Assert.Contains("Button [450 100 100 30] Submit", output);
        Assert.Contains("subscribed box@mail.org", output);
    }
}

public class SpiderScene : Play
{
    /// <summary>
    /// Shortest distance from the spider to any spawned spiderTarget(Clone); Min throws if no
    /// target has been spawned yet.
    /// </summary>
    static float ToItsTarget(string spider) =>
        Engine.objects.Where(o => o.name == "spiderTarget(Clone)").Min(t => Vector3.Distance(t.transform.position, Find(spider).position));

    [Fact]
    public void SpiderGoesToItsTargetAndStopsThere()
    {
        Load("spider", "wait 0.1");
        Assert.Matches("animation (walk|run)", Look("spider1"));
        Assert.True(ToItsTarget("spider1") > 1);
        Run("wait 4");
        Assert.Contains("animation idle", Look("spider1"));
        Assert.True(ToItsTarget("spider1") <= 0.2f);
    }

    [Fact]
    public void TriggerSendsItRunningToTheCentre()
    {
        // The intruder placed at 5, 0, 12 is expected to send spider2 running until x and z are
        // both within 1 of the centre.
        Load("spider", "wait 3", "move intruder 5 0 12", "wait 0.1");
        Assert.Contains("animation run", Look("spider2"));
        Run("wait 3");
        Assert.InRange(Find("spider2").position.x, -1, 1);
        Assert.InRange(Find("spider2").position.z, -1, 1);
    }

    [Fact]
    public void CameraTurnsTowardItsTarget()
    {
        // The scene is loaded afresh for each camera start, once at the origin and once at z 24.
        foreach (var from in new[] { "0 0 0", "0 0 24" })
        {
            Load("spider", "move camera " + from, "wait 2");
            var target = Find("spider1").position - Find("camera").position;
            // Atan2 lies between -180 and 180 degrees; adding 360 maps a target to the left into
            // the 0 to 360 range of localEulerAngles, e.g. x -1, z 0 gives -90 + 360 = 270,
            // checked to within 3 degrees.
            var yaw = 360 + MathF.Atan2(target.x, target.z) * 180 / MathF.PI;
            Assert.InRange(Find("camera").localEulerAngles.y, yaw - 3, yaw + 3);
        }
    }
}
