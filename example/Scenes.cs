// The three scenes of the app, built in code as the Unity scenes would hold them; art is blank placeholders.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Parents the object before setting its pose, so x, y and z are local to the parent: keyFire's
    /// (-1.5, 0, -1) under the card at the origin ends up at world (-1.5, 0, -1). The rotation is
    /// reset afterwards because reparenting keeps the world rotation. Under the tilted camera, a
    /// child would otherwise keep an identity world rotation instead of taking the camera's tilt. A
    /// null parent fails the if, and the object stays at the root.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.transform.localRotation = Quaternion.identity;
        return g;
    }

    /// <summary>
    /// Each call makes a fresh instance that holds nothing but its name, so two calls with the same
    /// name still give two distinct objects.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new() => new T { name = name };

    /// <summary>
    /// Renderers added here start disabled, so the card, t-shirt, key and dragon meshes load
    /// hidden; the lamp adds its Renderer directly and so starts enabled.
    /// </summary>
    static Renderer Mesh(GameObject g)
    {
        var r = g.AddComponent<Renderer>();
        r.enabled = false;
        return r;
    }

    /// <summary>
    /// Builds an object at the root origin whose only added component is a TextMesh; the value
    /// display uses three of them.
    /// </summary>
    static GameObject Readout(string name)
    {
        var g = Make(name);
        g.AddComponent<TextMesh>();
        return g;
    }

    // The AR camera looks down at the demo card, which lies at the origin; the GUI is laid out for 320x480.
    public static void Dragon()
    {
        // 640x960 is exactly twice the 320x480 reference size set on the GUI components below, a
        // factor of 2 on both axes.
        Screen.SetResolution(640, 960, true);
        var camera = Make("ARCamera", 0, 10, -10);
        // 45 degrees about x matches the line from (0, 10, -10) down to the card at the origin,
        // which drops 10 for every 10 it runs forward.
        camera.transform.localEulerAngles = new Vector3(45, 0, 0);
        // As a child of the camera, dummyCamera's (0, 0, 8) lies 8 units along the camera's own
        // forward axis, and it follows the camera when the camera moves.
        var dummyCamera = Make("dummyCamera", 0, 0, 8, camera);
        var dummyDragon = Make("dummyDragon");
        var card = Make("demoCard");
        var cardRenderer = Mesh(card);
        // The t-shirt sits at the root, 20 units along x and not under the card, so moving the
        // card does not move it.
        var tshirtRenderer = Mesh(Make("tshirt", 20));
        // The four keys are children of the card, one unit apart along its x axis from -1.5 to
        // 1.5, all at z = -1 on the camera's side; they move with the card.
        var keyFire = Mesh(Make("keyFire", -1.5f, 0, -1, card));
        var keyEye = Mesh(Make("keyEye", -0.5f, 0, -1, card));
        var keyPentagons = Mesh(Make("keyPentagons", 0.5f, 0, -1, card));
        var keyCross = Mesh(Make("keyCross", 1.5f, 0, -1, card));
        var crossLanguage = Make("crossLanguage");
        crossLanguage.transform.localScale = Vector3.zero;
        var crossButton = Make("crossButton");
        crossButton.transform.localScale = Vector3.zero;

        var dragon = Make("dragon");
        var flight = dragon.AddComponent<s_dragon_control>();
        var clips = dragon.AddComponent<Animation>();
        // These are five one-second clips. idle, added first, is what a bare Play() starts. No
        // clip is set to loop, so each stops, or hands over to a queued clip, after one second of
        // play time: 50 frames at the fixed 0.02 step.
        foreach (var clip in new[] { "idle", "fly", "loopturn", "glide", "takeoff" }) clips.AddClip(clip, 1);
        var dragonMesh = Mesh(Make("dragonMesh", 0, 0, 0, dragon));
        // jaw sits 0.5 up and 1 forward in the dragon's space, and fire a further 0.5 forward, so
        // fire is at (0, 0.5, 1.5) relative to the dragon. Both emitters hang under fire, with
        // jet2 0.2 beyond jet1.
        var jaw = Make("jaw", 0, 0.5f, 1, dragon);
        var fire = Make("fire", 0, 0, 0.5f, jaw);
        Make("jet1", 0, 0, 0, fire).AddComponent<ParticleEmitter>();
        Make("jet2", 0, 0, 0.2f, fire).AddComponent<ParticleEmitter>();
        flight.dummyDragon = dummyDragon.transform;
        flight.dummyCamera = dummyCamera.transform;
        flight.riferimentoPerDrago = Make("riferimentoPerDrago", 0, 3, 0).transform;
        flight.acamera = camera.transform;
        flight.distanzaMinima = 15;
        flight.parametrillo = 2;
        // The tracking component gets the same three Renderer objects that the GUI manager gets
        // further down, so a change to one renderer's enabled flag is seen through both.
        var tracking = dragon.AddComponent<s_in_base_al_track_accendi>();
        tracking.spiaRendererDemo = cardRenderer;
        tracking.spiaRendererTShirt = tshirtRenderer;
        tracking.spiaRendererDragon = dragonMesh;

        // The AudioSource goes on the GUI manager's own object, which is where its audio property
        // looks for one.
        var gui = Make("GUI").AddComponent<s_gui_manager>();
        gui.gameObject.AddComponent<AudioSource>();
        var emailCheck = Make("emailCheck");
        var emailText = emailCheck.AddComponent<GUIText>();
        emailCheck.AddComponent<s_cross_language_email>();
        gui.skinz = Asset<GUISkin>("skin");
        // A single Font instance fills all six size slots, so every resolution uses the same font
        // object.
        gui.font320 = gui.font480 = gui.font640 = gui.font768 = gui.font1024 = gui.font1536 = Asset<Font>("font");
        gui.widthRef = 320;
        gui.heightRef = 480;
        gui.startText = "START";
        gui.demoText = "DEMO";
        gui.submitText = "SUBMIT";
        gui.almostText = "OK";
        gui.goVideoText = "VIDEO";
        gui.shopText = "SHOP";
        gui.startTextBOX = "Point the camera at your card";
        gui.demoTextBOX = "No card? Try the demo card";
        gui.submitTextBOX = "Your e-mail for the newsletter";
        gui.retryTextBOX = "Sending failed";
        gui.almostTextBOX = "Almost done: confirm from your mail";
        gui.helpTextBOX = "Press the fire, eye and cross keys on the card";
        gui.shopTextBOX = "The dragon t-shirt is in the shop";
        gui.emailz = "";
        gui.crossLanguageEmail = emailText;
        gui.crossLanguageEmailTrasform = emailCheck.transform;
        gui.crossButton = crossButton.transform;
        // All rectangles are in the 320x480 reference space; the start button at x 110 with width
        // 100 is centred, since 110 + 50 = 160 is half of 320.
        gui.logoRECT = new Rect(60, 20, 200, 80);
        gui.iconsRect = new Rect(20, 210, 280, 40);
        gui.logoTEXTURE = Asset<Texture>("logo");
        gui.icons = Asset<Texture>("icons");
        gui.banner = Asset<Texture>("banner");
        gui.startTitle = new Rect(20, 110, 280, 40);
        gui.startButton = new Rect(110, 155, 100, 40);
        gui.demoTitle = new Rect(20, 205, 280, 40);
        gui.demoButton = new Rect(110, 250, 100, 40);
        gui.submitTitle = new Rect(20, 320, 280, 40);
        // The e-mail field and the submit button share the row at y 365. The field runs from 20 to
        // 220, then comes a 5-unit gap, then the button from 225 to 300, which leaves the same
        // 20-unit margin on each side.
        gui.submitButton = new Rect(225, 365, 75, 30);
        gui.field = new Rect(20, 365, 200, 30);
        gui.goVideoButton = new Rect(20, 260, 130, 40);
        gui.helpButton = new Rect(0, 0, 60, 30);
        // The retry and almost panels use identical title and button rectangles, so they occupy
        // the same place on screen.
        gui.retryTitle = new Rect(20, 150, 280, 60);
        gui.retryButton = new Rect(110, 215, 100, 40);
        gui.almostTitle = new Rect(20, 150, 280, 60);
        gui.almostButton = new Rect(110, 215, 100, 40);
        gui.spiaTitle = new Rect(20, 20, 280, 30);
        gui.helpTitle = new Rect(20, 20, 280, 120);
        gui.shopTitle = new Rect(20, 150, 280, 50);
        gui.bannerRECT = new Rect(0, 0, 320, 0);
        gui.shopButton = new Rect(170, 260, 130, 40);
        gui.verde = new Color(0, 1, 0);
        gui.rosso = new Color(1, 0, 0);
        gui.blip = Asset<AudioClip>("blip");
        gui.spiaRendererDemo = cardRenderer;
        gui.spiaRendererTShirt = tshirtRenderer;
        gui.dragonMesh = dragonMesh;

        var buttons = Make("buttonManager").AddComponent<s_button_manager>();
        buttons.dragon = dragon.transform;
        buttons.dragonDummy = dummyDragon.transform;
        buttons.crossLanguage = crossLanguage;
        buttons.fire = fire;
        // refXFire is one unit forward of the jaw, 0.5 beyond the fire object, and moves with the
        // jaw.
        buttons.refXFire = Make("refXFire", 0, 0, 1, jaw).transform;
        buttons.jaw = jaw.transform;
        buttons.look_at_me_Front = Make("lookAtMeFront", 0, 3, 5).transform;
        // lookAtMeCamera starts at the AR camera's position (0, 10, -10), but as a separate root
        // object it does not follow the camera afterwards.
        buttons.look_at_me_Camera = Make("lookAtMeCamera", 0, 10, -10).transform;
        buttons.look_at_me_menu = Make("lookAtMeMenu", 0, 5, -3).transform;
        buttons.look_at_me = Make("lookAtMe").transform;
        buttons.latenzaTastoVirtuale = 0.5f;
        buttons.RendererTastoOcchio = keyEye;
        buttons.RendererTastoFuoco = keyFire;
        buttons.RendererTastoPentagoni = keyPentagons;
        buttons.RendererTastoCroce = keyCross;

        // The sensor's gravity, seen from the card: straight down reaches the trigger, the card is horizontal.
        var bubble = Make("bubble");
        // The cube's collider keeps the default radius 0.5 and the trigger's is 1, so at scale 1
        // they overlap when their centres are less than 1.5 apart. With the cube on the vertical
        // through the trigger, that means a y between 4.5 and 7.5. The same trigger object is also
        // handed to the gravity component.
        var gravityCube = Make("gravityCube");
        gravityCube.AddComponent<SphereCollider>();
        var trigger = Make("gravityTrigger", 0, 6, 0);
        trigger.AddComponent<SphereCollider>().radius = 1;
        gravityCube.AddComponent<s_gravity_cube_collide>().collider_per_gravity_cube = trigger;
        var gravity = bubble.AddComponent<s_lookat_gravity>();
        gravity.gravityAndroid = Make("gravityAndroid", 3, 0, 10).transform;
        gravity.oggettoDaBollare = bubble;
        gravity.oggettoGravity = gravityCube;
        gravity.smoothTime = 0.3f;
        gravity.arCamera = camera;
        gravity.arCubo = Make("arCube");
        gravity.quandoOrizzontale = Make("whenHorizontal", 5);
        gravity.colliderPerGravityCube = trigger;

        var lamp = Make("lamp", 3);
        // The mainframe component is given the lamp itself, whose Renderer starts enabled,
        // together with the demo card.
        lamp.AddComponent<Renderer>();
        var lampDragon = Make("lampDragon", 3, 1);
        var lampClips = lampDragon.AddComponent<Animation>();
        // Neither clip loops, so fly ends after one second of play and loopturn after two: 50 and
        // 100 frames at the 0.02 step.
        lampClips.AddClip("fly", 1);
        lampClips.AddClip("loopturn", 2);
        var mainframe = lamp.AddComponent<s_mainframe>();
        mainframe.spia = lamp;
        mainframe.sensore = card;
        mainframe.dragone = lampDragon;
        mainframe.materialeVerde = Asset<Material>("green");
        mainframe.materialeRosso = Asset<Material>("red");

        var jetLight = Make("jetLight", 0, 1);
        jetLight.AddComponent<Light>().color = new Color(1, 0.6f, 0.2f);
        jetLight.AddComponent<JetLight>();

        var readout = Make("valueDisplay").AddComponent<s_val_GUI_cube>();
        readout.guiValorex = Readout("valueX");
        // The three readouts are root objects at the origin. The object they report on is the same
        // gravity cube whose collider meets the trigger.
        readout.guiValorey = Readout("valueY");
        readout.guiValorez = Readout("valueZ");
        readout.oggettoContollato = gravityCube;

        var wantTracker = Make("wantTracker");
        // With wantTracker at the origin, HitTest places this inset at 0 * 640 + 500 and 0 * 960 +
        // 900. It therefore answers taps with x from 500 to 620 and y from 900 to 950 on the
        // 640x960 screen.
        wantTracker.AddComponent<GUITexture>().pixelInset = new Rect(500, 900, 120, 50);
        wantTracker.AddComponent<s_gui_want_tracker>();

        // ritaraGui sits at (10, 20) and uses the same 320x480 reference size as the GUI manager.
        var ritara = Make("ritaraGui", 10, 20).AddComponent<s_ritara_gui>();
        ritara.widthRef = 320;
        ritara.heightRef = 480;

        var parenting = Make("dragonParent", 0, -5).AddComponent<s_dragon_gestione_parent>();
        parenting.dragon = dragon.transform;
        parenting.dummyCamera = dummyCamera.transform;
        parenting.dragonDummy = dummyDragon.transform;

        Make("guiTextDragon").AddComponent<GuiTextDragon>();
    }

    // Two spiders on the floor in front of the camera, which sits at the origin; `move intruder` triggers one.
    public static void Spider()
    {
        Screen.SetResolution(640, 960, true);
        // Both spiders share this one target object, 50 units behind the camera at z = -50.
        var prefabTarget = Make("spiderTarget", 0, 0, -50);
        GameObject first = null;
        foreach (var (name, x) in new[] { ("spider1", -5f), ("spider2", 5f) })
        {
            // spider1 is at x -5 and spider2 at x 5, both at z = 12 in front of the camera, 10
            // units apart.
            var spider = Make(name, x, 0, 12);
            var clips = spider.AddComponent<Animation>();
            foreach (var clip in new[] { "idle", "walk", "run" })
            {
                clips.AddClip(clip, 1);
                // Every clip loops, so with this Animation a playing clip never ends and a queued
                // clip never starts on its own.
                clips[clip].wrapMode = WrapMode.Loop;
            }
            // Each spider's collider has radius 0.5, like the intruder's, so an overlap needs
            // centres less than 1 apart. At load the intruder, at z = -20, is more than 32 units
            // from either spider.
            spider.AddComponent<SphereCollider>();
            var wander = spider.AddComponent<s_spider_cele>();
            wander.timeMinChange = 6;
            wander.timeMaxChange = 9;
            wander.raggio = 3;
            wander.speedWalk = 1.5f;
            wander.speedRun = 3;
            wander.prefabTarget = prefabTarget;
            wander.damping = 4;
            wander.sonoPraticamenteArrivato = 0.2f;
            wander.scalaMax = 1;
            // The ?? assigns only while first is still null, so first keeps spider1, and the
            // camera is aimed at it.
            first = first ?? spider;
        }
        Make("camera").AddComponent<s_lookat_cele>().target = first.transform;
        Make("intruder", 0, 0, -20).AddComponent<SphereCollider>();
    }

    public static void TextBox()
    {
        // 1000x600 is wider than it is tall, unlike the 640x960 portrait screen of the other two
        // scenes.
        Screen.SetResolution(1000, 600, true);
        var box = Make("textBox");
        box.AddComponent<GUIText>();
        // The text box gets its own empty Font instance, separate from the ones the dragon scene
        // creates.
        box.AddComponent<s_text_box>().fontz = Asset<Font>("font");
        box.AddComponent<s_cross_language_email>();
    }
}
