/*
 * Checks race-scene scripts by building only the objects each one looks up, stepping frames (some
 * with a chosen frame time as the second Frames argument), and sending trigger and collision
 * messages by hand. Asserts read drawn GUI boxes, camera and texture state, Time.timeScale, the
 * log, and shared statics such as Globalvar, RGKCar_Nitro and crashDetection.crashed. Those
 * statics carry over, so each fixture resets the ones it depends on.
 */
using System.Linq;
using RacingGameKit;
using RacingGameKit.TouchDrive;
using UnityEngine;
using Xunit;
using static Scene;

public class HudTests : SceneTest
{
    RaceUIMobileSample ui;
    Race_Manager race;

    /// <summary>
    /// Two racers are registered with the player standing second, which yields "POS  2 / 2"; a
    /// speed of 120.4 is drawn as 120.
    /// </summary>
    void Race(int level)
    {
        Globalvar.levelno = level;
        Globalvar.hideHud = false;
        GameObject manager = Obj("_RaceManager");
        race = manager.AddComponent<Race_Manager>();
        race.RegisteredRacers.Add(new Racer_Detail { RacerStanding = 1 });
        race.RegisteredRacers.Add(new Racer_Detail { IsPlayer = true, RacerStanding = 2 });
        ui = manager.AddComponent<RaceUIMobileSample>();
        ui.PlayerSpeed = 120.4f;
        manager.AddComponent<_hudUI>();
    }

    /// <summary>
    /// GUI.boxes collects what the HUD drew, and only the texts are compared.
    /// </summary>
    string[] Drawn() => GUI.boxes.Select(b => b.text).ToArray();

    [Fact]
    public void RaceHud()
    {
        Race(1);
        // One 65.5-second frame shows as 01:05.50. A further 134.5 brings the total to 200
        // seconds, where level 1 fails and results show.
        Frames(1, 65.5f);
        Assert.Equal(new[] { "LAP  1 / 1", "SPEED  120", "POS  2 / 2", "01:05.50" }, Drawn());
        Assert.False(ui.ResultsShown);
        Frames(1, 134.5f);
        Assert.Contains("LEVEL FAILED", Drawn());
        Assert.True(ui.ResultsShown && ui.RaceCompleted);
    }

    /// <summary>
    /// The cases bracket the time limits: level 2 still runs at 199 seconds and level 3 at 259, but
    /// level 3 fails at 260. Levels up to 2 run one lap and level 3 runs three.
    /// </summary>
    [Theory]
    [InlineData(2, 199, false)]
    [InlineData(3, 259, false)]
    [InlineData(3, 260, true)]
    public void RaceHud_FailureTimePerLevelRange(int level, float seconds, bool failed)
    {
        Race(level);
        Frames(1, seconds);
        Assert.Equal(level <= 2 ? 1 : 3, race.RaceLaps);
        Assert.Equal(failed, Drawn().Contains("LEVEL FAILED"));
        Assert.Equal(failed, ui.ResultsShown);
    }
}

public class CameraViewTests : SceneTest
{
    /// <summary>
    /// At 800 by 480 the 128 by 64 button scales by the width ratio 0.625 to 80 by 40; the height
    /// ratio 0.6 would have given 38.4.
    /// </summary>
    Race_Camera Build()
    {
        Screen.width = 800; Screen.height = 480;
        Obj("configs").AddComponent<gameConfigs>();
        Tex("camviewbtn", 0.9f, 0.9f, 128, 64);
        GameObject cam = Obj("_GameCamera");
        cam.AddComponent<Camera>();
        Race_Camera raceCam = cam.AddComponent<Race_Camera>();
        cam.AddComponent<cameraView>();
        Frames();
        return raceCam;
    }

    [Fact]
    public void CameraView()
    {
        Race_Camera cam = Build();
        // Setup logs a Chartboost interstitial request unless the NoAdsDone preference is "true",
        // as the next test shows.
        Assert.Contains("Chartboost interstitial: ingame", log.ToString());
        GUITexture button = GameObject.Find("camviewbtn").guiTexture;
        Assert.Equal(new Rect(0, 0, 80, 40), button.pixelInset);

        // (730, 440) is inside the button, which starts at 0.9 × 800 = 720 and 0.9 × 480 = 432.
        // Each press moves to the next view: the second reaches view 2 at distance 3.5, the next
        // two set distance, height and Globalvar.camDist as paired here, and the fifth wraps back
        // to view 0.
        Press(730, 440);
        Press(730, 440);
        Assert.Equal(2, cam.CurrentView);
        Assert.Equal(3.5f, cam.GameCameraSettings.Distance);
        Press(730, 440);
        Assert.Equal((5f, 1.5f, 3.07f), (cam.GameCameraSettings.Distance, cam.GameCameraSettings.Height, Globalvar.camDist));
        Press(730, 440);
        Assert.Equal((6.07f, 0.55f, 6.07f), (cam.GameCameraSettings.Distance, cam.GameCameraSettings.Height, Globalvar.camDist));
        Press(730, 440);
        Assert.Equal(0, cam.CurrentView);

        // The button goes inactive while the pause flag is set and comes back once it clears.
        PauseMenu.pausebool = true;
        Frames();
        Assert.False(button.gameObject.activeSelf);
        PauseMenu.pausebool = false;
        Frames();
        Assert.True(button.gameObject.activeSelf);
    }

    [Fact]
    public void CameraView_NoAdOnceAdsAreRemoved()
    {
        PlayerPrefs.SetString(GameEnums.NoAdsDone, "true");
        Build();
        Assert.DoesNotContain("Chartboost", log.ToString());
    }
}

public class CrashTests : SceneTest
{
    GameObject gameCam, crashCam;
    TouchDriveManager touch;
    RaceUIMobileSample ui;

    /// <summary>
    /// A crash needs both cameras, the touch manager's reset button, a "crashpos" marker at (0, 5,
    /// -5) for the crash camera, and a car with crashDetection. Nitro and autoBoost start cleared
    /// so the refill can be seen.
    /// </summary>
    public CrashTests()
    {
        gameCam = Obj("_GameCamera");
        gameCam.AddComponent<Camera>();
        gameCam.AddComponent<Race_Camera>();
        ui = Obj("_RaceManager").AddComponent<RaceUIMobileSample>();
        touch = Obj("_RGKTouchDriveManager").AddComponent<TouchDriveManager>();
        crashCam = Obj("crashCamera");
        crashCam.AddComponent<Camera>();
        Obj("outsideplain");
        Obj("marker", 0, 5, -5, "crashpos");
        Obj("car", 0, 0, 10).AddComponent<crashDetection>();
        RGKCar_Nitro.NitroleftInstance = 0;
        Globalvar.autoBoost = false;
        Frames();
    }

    /// <summary>
    /// Sends the car a "side"-tagged rail collider while the player speed is set to the given
    /// value.
    /// </summary>
    void Hit(float speed)
    {
        ui.PlayerSpeed = speed;
        GameObject.Find("car").SendMessage("OnTriggerEnter", Obj("rail", tag: "side").AddComponent<BoxCollider>());
    }

    [Fact]
    public void Crash()
    {
        // At speed 100 the crash starts at once: time runs at 0.2, and the crash camera takes over
        // at the marker's height of 5.
        Hit(100);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(crashCam.camera.enabled);
        Assert.False(gameCam.camera.enabled);
        Assert.Equal(5, crashCam.transform.position.y);
        // After 91 frames the reset button is held and crashed is set. 31 frames later the button
        // is released, one unit of nitro and autoBoost are granted, the game camera returns, and
        // time is back to 1.
        Frames(91);
        Assert.True(touch.ResetButton._IsPressed);
        Assert.True(crashDetection.crashed);
        Frames(31);
        Assert.False(touch.ResetButton._IsPressed);
        Assert.Equal(1, RGKCar_Nitro.NitroleftInstance);
        Assert.True(Globalvar.autoBoost);
        Assert.False(crashCam.camera.enabled);
        Assert.True(gameCam.camera.enabled);
        Assert.Equal(1f, Time.timeScale);

        // With wrongroot set on level 4, the next frame reloads level 4 and clears the flag.
        Application.loadedLevel = 4;
        RaceUIMobileSample.wrongroot = true;
        Frames();
        Assert.True(Application.isLoadingLevel);
        Assert.Equal(4, Application.loadedLevel);
        Assert.False(RaceUIMobileSample.wrongroot);
    }

    [Fact]
    public void Crash_BelowSpeed100()
    {
        // 99.9 is just below the 100 threshold, so even 200 frames bring no slow motion, crash
        // camera or reset.
        Hit(99.9f);
        Frames(200);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(crashCam.camera.enabled);
        Assert.False(touch.ResetButton._IsPressed || crashDetection.crashed);
    }
}

public class NitroTests : SceneTest
{
    GameObject pickup;
    AudioSource audio;

    public NitroTests()
    {
        // Nitro statics are cleared first, since they carry over from earlier tests.
        RGKCar_Nitro.NitroleftInstance = 0;
        RGKCar_Nitro.NitroLevel = 1;
        Globalvar.autoBoost = RGKCar_Nitro.blurnitro = false;
        pickup = Obj("pickup");
        pickup.AddComponent<BoxCollider>();
        audio = pickup.AddComponent<AudioSource>();
        Script<boost_level>(pickup, b => { b.nitro = Obj("bottle"); b.effects = Obj("flash"); });
        Frames();
    }

    /// <summary>
    /// The car collider carries the given tag, so one helper serves both player and AI pickups.
    /// </summary>
    void Enter(string tag) => pickup.SendMessage("OnTriggerEnter", Obj("car", tag: tag).AddComponent<BoxCollider>());

    [Fact]
    public void Nitro()
    {
        // At nitro level 3 the pickup grants 3 × 80 / 60 = 4 units and zeroes the stored
        // Nitropowering count. It also turns on autoBoost, blur and sound, removes the bottle,
        // spawns the flash, and turns its collider off until a 5-second frame brings bottle and
        // collider back.
        PlayerPrefs.SetInt("Nitropowering", 4);
        Obj("player").AddComponent<nitronew>();
        RGKCar_Nitro.NitroLevel = 3;
        Enter("Player");
        Frames(3);
        Assert.Equal(0, PlayerPrefs.GetInt("Nitropowering"));
        Assert.True(Globalvar.autoBoost && RGKCar_Nitro.blurnitro && audio.isPlaying);
        Assert.Equal(3 * 80f / 60, RGKCar_Nitro.NitroleftInstance, 3);
        Assert.Null(GameObject.Find("bottle(Clone)"));
        Assert.NotNull(GameObject.Find("flash(Clone)"));
        Assert.False(pickup.collider.enabled);
        Frames(1, 5f);
        Assert.NotNull(GameObject.Find("bottle(Clone)"));
        Assert.True(pickup.collider.enabled);

        // With 0.5 nitro left, the bar at (10, 20) gets a 10 by 50 inset. Over 30 frames its alpha
        // dips below 0.6, and the last sample is 1.
        RGKCar_Nitro.NitroleftInstance = 0.5f;
        GameObject bar = Obj("bar", 10, 20);
        GUITexture texture = bar.AddComponent<GUITexture>();
        bar.AddComponent<_boost>();
        Frames();
        Assert.Equal(new Rect(10, 20, 10, 50), texture.pixelInset);
        float[] alpha = Enumerable.Range(0, 30).Select(i => { Frames(); return texture.color.a; }).ToArray();
        Assert.True(alpha.Min() < 0.6f && alpha.Last() == 1f);
    }

    [Fact]
    public void Nitro_PickupByAI()
    {
        // An AI car still takes the bottle, which respawns after 5 seconds, but gets no boost,
        // sound or nitro.
        Enter("AI");
        Frames();
        Assert.False(Globalvar.autoBoost || audio.isPlaying);
        Assert.Equal(0, RGKCar_Nitro.NitroleftInstance);
        Assert.Null(GameObject.Find("bottle(Clone)"));
        Frames(1, 5f);
        Assert.NotNull(GameObject.Find("bottle(Clone)"));
    }
}

public class HitTests : SceneTest
{
    [Fact]
    public void Hits()
    {
        GameObject fire = Obj("fire");
        Renderer sparks = fire.AddComponent<Renderer>();
        GameObject car = Obj("car", 4, 0, 0);
        Script<collisionDetaction>(car, c => c.fire = fire);
        Frames();
        Collider rail = Obj("rail", tag: "side").AddComponent<BoxCollider>();
        // Ten stays against a side rail light the sparks and move the fire to the car's x of 4;
        // two more stays turn them off. Contact with an AI car lights them again, and a trigger
        // exit puts them out.
        for (int i = 0; i < 10; i++) car.SendMessage("OnTriggerStay", rail);
        Assert.True(sparks.enabled);
        Assert.Equal(4, fire.transform.position.x);
        for (int i = 0; i < 2; i++) car.SendMessage("OnTriggerStay", rail);
        Assert.False(sparks.enabled);
        car.SendMessage("OnTriggerExit", rail);
        car.SendMessage("OnTriggerStay", Obj("ai", tag: "AI").AddComponent<BoxCollider>());
        Assert.True(sparks.enabled);
        car.SendMessage("OnTriggerExit", rail);
        Assert.False(sparks.enabled);

        GameObject player = Obj("player", tag: "Player");
        GameObject barrel = Obj("barrel", 1, 2, 3);
        barrel.AddComponent<barrelExplaosion>().explosion = Obj("boom");
        // A player collision spawns the explosion at the barrel's z of 3, parented to the player.
        // The barrel survives 4.9 seconds and is gone after another 0.1, checked through Unity's
        // bool conversion of destroyed objects.
        barrel.SendMessage("OnCollisionEnter", new Collision(player.AddComponent<BoxCollider>()));
        GameObject boom = GameObject.Find("boom(Clone)");
        Assert.Same(player.transform, boom.transform.parent);
        Assert.Equal(3, boom.transform.position.z);
        Frames(1, 4.9f);
        Assert.True(barrel);
        Frames(1, 0.1f);
        Assert.False(barrel);
    }
}

public class SoundTests : SceneTest
{
    [Fact]
    public void RaceSounds()
    {
        AudioClip music = new AudioClip(), complete = new AudioClip();
        GameObject race = Obj("race");
        AudioSource audio = race.AddComponent<AudioSource>();
        // The background clip plays from the start. Raising the static lvlsound flag switches to
        // the completion clip and clears the flag.
        Script<gamelvlsounds>(race, g => { g.playbgsound = music; g.lvlcomplete = complete; });
        Frames();
        Assert.True(audio.isPlaying);
        Assert.Same(music, audio.clip);
        gamelvlsounds.lvlsound = true;
        Frames();
        Assert.Same(complete, audio.clip);
        Assert.True(audio.isPlaying);
        Assert.False(gamelvlsounds.lvlsound);
    }
}

public class FadeTests : SceneTest
{
    [Fact]
    public void Fades()
    {
        GUITexture cover = Tex("cover", 0.5f, 0.5f, 1, 1);
        cover.color = new Color(0, 0, 0, 1);
        // The cover starts opaque and fades in over 2 seconds, ending fully transparent with a
        // 1280 by 800 inset.
        Script<BgFade>(Obj("fade"), f => { f.fadeBg = cover; f.fadeInTime = 2; f.fadeOutTime = 1; });
        Frames(130);
        Assert.Equal(new Rect(0, 0, 1280, 800), cover.pixelInset);
        Assert.Equal(0f, cover.color.a);
        // A 1-second fade-out is near half after 30 frames and complete after 65. When FadeIn is
        // followed 10 frames later by FadeOut, the cover ends opaque, so the later call wins.
        BgFade.mee.FadeOut();
        Frames(30);
        Assert.True(cover.color.a > 0.4f && cover.color.a < 0.6f);
        Frames(35);
        Assert.Equal(1f, cover.color.a);
        BgFade.mee.FadeIn();
        Frames(10);
        BgFade.mee.FadeOut();
        Frames(130);
        Assert.Equal(1f, cover.color.a);

        // Enabling the panel moves it from x 1.21 to 0.25 within 15 frames, and disabling it puts
        // it back at 1.21.
        GameObject panel = Obj("panel", 1.21f, 0.21f, 1.45f);
        panel.SetActive(false);
        panel.AddComponent<crashTween>();
        panel.SetActive(true);
        Frames(15);
        Assert.Equal(0.25f, panel.transform.position.x, 3);
        panel.SetActive(false);
        Assert.Equal(1.21f, panel.transform.position.x);
    }
}

public class MotionTests : SceneTest
{
    [Fact]
    public void EdgeDetection()
    {
        GameObject cam = Obj("cam");
        cam.AddComponent<Camera>();
        EdgeDetectEffect effect = cam.AddComponent<EdgeDetectEffect>();
        // Rendering blits through the effect's own material with _Treshold 0.04. lastBlit is
        // cleared so that, once the effect is disabled, the next render is seen to blit nothing.
        cam.camera.Render();
        Assert.Equal(0.04f, Graphics.lastBlit.mat.GetFloat("_Treshold"), 5);
        Assert.Same(effect.material, Graphics.lastBlit.mat);
        Assert.NotNull(Graphics.lastBlit.source);
        Graphics.lastBlit = default;
        effect.enabled = false;
        cam.camera.Render();
        Assert.Null(Graphics.lastBlit.mat);
    }

    [Fact]
    public void Motion()
    {
        Transform track = Obj("track").AddComponent<rotateTrack>().transform, coin = Obj("coin").AddComponent<coinrotation>().transform;
        Transform planet = Obj("planet").AddComponent<spaceobjrotation>().transform, cam = Obj("cam").AddComponent<cameraTilt>().transform;
        // After one 1-second frame, the track is at z 13 degrees, the coin at 300 on y and z, and
        // the planet at y 1 and z 350. The tilt (0.5, -0.25) turns the camera. Acceleration is
        // static, so it is reset at the end.
        Input.acceleration = new Vector3(0.5f, -0.25f, 0);
        Frames(1, 1f);
        Assert.Equal(13, track.localEulerAngles.z, 3);
        Assert.Equal((300f, 300f), (Round(coin.localEulerAngles.y), Round(coin.localEulerAngles.z)));
        Assert.Equal((1f, 350f), (Round(planet.localEulerAngles.y), Round(planet.localEulerAngles.z)));
        Assert.Equal(0.436f, cam.rotation.y, 3);
        Assert.Equal(-0.218f, cam.rotation.x, 3);
        Input.acceleration = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Two decimals absorb float error in the Euler angles before comparing.
    /// </summary>
    static float Round(float degrees) => (float)System.Math.Round(degrees, 2);

    [Fact]
    public void SmallStarts()
    {
        // gamecontest loads level 2 on start, and OnMouseOver writes a line containing the tested
        // text to the log.
        Obj("contest").AddComponent<gamecontest>();
        GameObject hovered = Obj("hovered");
        hovered.AddComponent<mouseOver>();
        Frames();
        Assert.Equal(2, Application.loadedLevel);
        hovered.SendMessage("OnMouseOver");
        Assert.Contains("aaya re", log.ToString());
    }
}
