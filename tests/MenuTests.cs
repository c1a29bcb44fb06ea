/*
 * Drives the menu scenes through the Scene helpers: each test builds game objects, GUI textures
 * and the script under test, steps frames, then taps, presses or releases at screen points and
 * checks what moved, what showed, which statics changed and which level index was loaded. Several
 * game classes keep static state (Globalvar, optionScreen flags), so tests set the statics they
 * read before acting. Unless a test sets Screen, points are on a 1280 by 800 screen, and an
 * Application.loadedLevel of -1 means nothing was loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class MenuTests : SceneTest
{
    [Fact]
    public void MainMenu()
    {
        Screen.width = 1298;
        GUITexture play = Tex("play", 0.1f, 0.2f, 100, 50), title = Tex("title", 0.5f, 0.8f, 100, 50);
        Script<mainMenu>(Obj("menu"), m =>
        {
            m.PlayBtn = play; m.title = title; m.title2 = Tex("title2", 0, 0, 10, 10); m.arrow = Tex("arrow", 0, 0, 10, 10);
            m.title3d = Tex("title3d", 0, 0, 10, 10); m.bg = Tex("bg", 0, 0, 1, 1); m.break1 = Tex("b1", 0, 0, 1, 1); m.break2 = Tex("b2", 0, 0, 1, 1);
        });
        // The 100 by 50 size given to Tex comes back doubled to 200 by 100, while the first two
        // values stay as they were.
        Assert.Equal(new Rect(0.1f, 0.2f, 200, 100), play.pixelInset);

        // After 130 frames the button has slid in. With width 1298 and a 100-pixel texture, x =
        // (1298 - 100) / 2 / 1298 + 0.25 ≈ 0.4615 + 0.25 ≈ 0.7115 of the screen, and the title
        // settles at 0.06.
        Frames(130);
        float x = (1298 - 100) / 2f / 1298 + 0.25f;
        Assert.Equal(x, play.transform.position.x, 3);
        Assert.Equal(0.06f, title.transform.position.x, 3);
        // The tap lands 10 pixels inside the play button's corner, near (933.5, 170), and must
        // load level 1.
        Tap(x * 1298 + 10, 0.2f * 800 + 10);
        Assert.Equal(1, Application.loadedLevel);
    }
}

public class ModeSelectTests : SceneTest
{
    GameObject career, knockout, time, survival, glow;
    Transform[] slots;

    /// <summary>
    /// Builds the carousel: four slot transforms, one "buttons"-tagged box per slot, a glow
    /// renderer, and a second background whose inset must come out centred at (-640, -400) and
    /// full-screen.
    /// </summary>
    void Build()
    {
        MainCamera();
        // Slot 0 is the front row (z below -7.5), the others stand behind it.
        slots = new[] { Obj("s0", 0, 0, -8).transform, Obj("s1", 3, 0, -5).transform, Obj("s2", 0, 0, -2).transform, Obj("s3", -3, 0, -5).transform };
        career = Box("career", 0, 0, -8, "buttons"); knockout = Box("knockout", 3, 0, -5, "buttons");
        time = Box("time", 0, 0, -2, "buttons"); survival = Box("survial", -3, 0, -5, "buttons");
        glow = Obj("glow");
        glow.AddComponent<Renderer>();
        GUITexture bg = Tex("bg", 0.5f, 0.5f, 1, 1);
        Script<selectMode>(Obj("modes"), m => { m.positions = slots; m.career = career; m.Knockout = knockout; m.time = time; m.survival = survival; m.glow = glow; m.bg = bg; });
        GUITexture bg2 = Tex("bg2", 0.5f, 0.5f, 1, 1);
        Script<selectLevel2>(Obj("level2"), s => s.bg = bg2);
        Frames();
        Assert.Equal(new Rect(-640, -400, 1280, 800), bg2.pixelInset);
    }

    [Fact]
    public void ModeSelect()
    {
        Build();
        // Releasing 240 pixels left of the press point makes a left swipe.
        Press(640, 400);
        Release(400, 400);
        Frames(300);
        // A left swipe gives each button the next slot: survival comes to the front.
        Assert.Equal(3, career.transform.position.x, 2);
        Assert.Equal(-8, survival.transform.position.z, 2);

        // Pressing on the front button lights the glow; releasing there stores the mode and loads
        // level 2.
        Press(640, 400);
        Assert.True(glow.renderer.enabled);
        Release(640, 400);
        Assert.Equal("survival", Globalvar.gamestates);
        Assert.Equal(2, Application.loadedLevel);
    }

    /// <summary>
    /// Each case presses at (640, 100) and releases dx, dy away. Career starts in slot 0, so x 3
    /// means it moved to slot 1 and x -3 to slot 3. A vertical drift of 200 against 240 across
    /// cancels the swipe, and releasing at the press point moves nothing.
    /// </summary>
    [Theory]
    [InlineData(-240, 0, 3f)]    // left
    [InlineData(240, 0, -3f)]    // right
    [InlineData(-240, 200, 0f)]  // too steep: no swipe
    [InlineData(0, 0, 0f)]       // a tap
    public void ModeSelect_SwipeDirectionThresholds(float dx, float dy, float careerX)
    {
        Build();
        Press(640, 100);
        Release(640 + dx, 100 + dy);
        Frames(300);
        Assert.Equal(careerX, career.transform.position.x, 2);
    }

    /// <summary>
    /// Taps use 80 pixels per world unit from the screen centre, so y 160 reaches the box at world
    /// y -3 and y 640 the one at y 3. The first sits at z -5, outside the front row, so nothing
    /// loads; the front box sets its mode, and home_btn loads level 0 with no mode.
    /// </summary>
    [Theory]
    [InlineData("career", "circuit", 2)]
    [InlineData("knockout", "lapknockout", 2)]
    [InlineData("time", "timeAttack", 2)]
    [InlineData("home_btn", null, 0)]
    public void ModeSelect_ReleasingOnAFrontButton(string name, string state, int level)
    {
        Build();
        // Clearing the mode lets the home_btn case prove that no mode gets stored.
        Globalvar.gamestates = null;
        Box(name, 0, 3, -8);
        Box("time", 0, -3, -5);
        Tap(640, 400 - 3 * 80);
        Assert.Equal(-1, Application.loadedLevel);  // behind the front row
        Tap(640, 400 + 3 * 80);
        Assert.Equal(state, Globalvar.gamestates);
        Assert.Equal(level, Application.loadedLevel);
    }
}

public class LevelSelectTests : SceneTest
{
    GameObject cam, overlay;
    GUITexture lockIcon;

    /// <summary>
    /// Ten level boxes stand 10 units apart on x, matched by ten camera places at z -10, so the
    /// camera should reach x = 10 n at place n.
    /// </summary>
    public LevelSelectTests()
    {
        cam = Obj("cam", 0, 0, -10);
        MainCamera(cam);
        for (int n = 1; n <= 10; n++) Box("lvl_" + n, 10 * (n - 1), 0, 0);
        Box("options", 3, 3, 0);
        overlay = Obj("OptionScreen");
        overlay.AddComponent<GUITexture>();
        Obj("sound").AddComponent<GUITexture>().transform.parent = overlay.transform;
        lockIcon = Tex("lock", 0, 0, 10, 10);
        Script<cameraTwin>(cam, c =>
        {
            c.place = Enumerable.Range(0, 10).Select(i => Obj("p" + i, 10 * i, 0, -10).transform).ToArray();
            c.locked = Tex("locked", 0, 0, 10, 10); c._lock = lockIcon;
            c.back = Tex("back", 0, 0.9f, 100, 80); c.home = Tex("home", 0.9f, 0.9f, 100, 80);
        });
        Frames();
    }

    [Fact]
    public void LevelSelect()
    {
        Assert.False(lockIcon.enabled);
        Press(640, 400);
        Release(400, 400);
        // One left swipe brings the camera to place 1 at x 10 and shows the lock; a centre tap
        // then picks level 2 and loads scene 3.
        Frames(300);
        Assert.Equal(10, cam.transform.position.x, 2);
        Assert.True(lockIcon.enabled);
        Tap(640, 400);
        Assert.Equal(2, Globalvar.levelno);
        Assert.Equal(3, Application.loadedLevel);

        // Nine more swipes would pass place 9, yet the camera stops at x 90, the last place, and
        // the centre tap picks level 10.
        for (int i = 0; i < 9; i++)
        {
            Press(640, 400);
            Release(400, 400);
        }
        Frames(300);
        Assert.Equal(90, cam.transform.position.x, 2);
        Tap(640, 400);
        Assert.Equal(10, Globalvar.levelno);
    }

    [Fact]
    public void LevelSelect_TappingALevelNotSwipedTo()
    {
        Globalvar.levelno = 0;
        // With the camera still at place 0, tapping over lvl_2, 10 units right, must change
        // neither the level number nor the scene.
        Tap(640 + 10 * 80, 400);
        Assert.Equal(0, Globalvar.levelno);
        Assert.Equal(-1, Application.loadedLevel);
    }

    [Fact]
    public void LevelSelect_OptionsOpenAndBackClosesThenLeaves()
    {
        // World point (3, 3) is the options box: the camera goes off and every texture under
        // OptionScreen comes on.
        Tap(640 + 3 * 80, 400 + 3 * 80);
        Assert.False(cam.camera.enabled);
        Assert.All(overlay.GetComponentsInChildren<GUITexture>(), t => Assert.True(t.enabled));
        // y 730 is inside the back texture, which starts at 0.9 × 800 = 720 and is 80 high. The
        // first back only closes the overlay, the second loads level 1, and the home texture at
        // 0.9 × 1280 loads level 0.
        Tap(10, 730);
        Assert.True(cam.camera.enabled);
        Assert.All(overlay.GetComponentsInChildren<GUITexture>(), t => Assert.False(t.enabled));
        Assert.Equal(-1, Application.loadedLevel);
        Tap(10, 730);
        Assert.Equal(1, Application.loadedLevel);
        Tap(0.9f * 1280 + 10, 730);
        Assert.Equal(0, Application.loadedLevel);
    }
}

public class OptionsTests : SceneTest
{
    [Fact]
    public void Options()
    {
        Texture2D soundOff = new Texture2D(1, 1), musicOff = new Texture2D(1, 1);
        GUITexture sound = Tex("sound", 0.1f, 0.1f, 100, 100), music = Tex("music", 0.5f, 0.1f, 100, 100);
        GameObject panel = Obj("panel");
        panel.AddComponent<GUITexture>();
        Script<optionScreen>(panel, o => { o.sound = sound; o.music = music; o.soundOff = soundOff; o.soundOn = new Texture2D(1, 1); o.musicOff = musicOff; o.musicOn = new Texture2D(1, 1); });
        Frames();
        // The panel is half the 1280 width wide and 800 / 1.2 ≈ 666.67 high.
        Assert.Equal(new Rect(0, 0, 640, 800 / 1.2f), panel.guiTexture.pixelInset);

        // The icons sit at 0.1 and 0.5 of the width (x 128 and 640) and y 80. Both flags read true
        // once the icons show their off textures, so true means muted.
        Tap(128 + 10, 80 + 10);
        Tap(640 + 10, 80 + 10);
        Assert.True(optionScreen.soundbool && optionScreen.musicbool);
        Assert.Same(soundOff, sound.texture);
        Assert.Same(musicOff, music.texture);

        // With both off, the race scene plays no music and no clips.
        GameObject race = Obj("race");
        AudioSource audio = race.AddComponent<AudioSource>();
        race.AddComponent<gamelvlsounds>();
        Frames();
        Assert.False(audio.isPlaying);
        gamelvlsounds.lvlsound = true;
        Frames();
        Assert.False(audio.isPlaying);
        Collider player = Obj("car", tag: "Player").AddComponent<BoxCollider>();
        GameObject coin = Obj("coin"), nitro = Obj("nitro");
        Script<currencyPickUp>(coin, c => c.currency = Obj("coinModel"));
        Script<boost_level>(nitro, b => { b.nitro = Obj("bottle"); b.effects = Obj("flash"); });
        // Each pickup is sent the player's collider as a trigger and must stay silent while sound
        // is muted.
        foreach (GameObject pickup in new[] { coin, nitro })
        {
            pickup.AddComponent<BoxCollider>();
            pickup.AddComponent<AudioSource>();
            pickup.SendMessage("OnTriggerEnter", player);
            Assert.False(pickup.audio.isPlaying);
        }

        // A second tap on the sound icon flips its flag back to false.
        Tap(128 + 10, 80 + 10);
        Assert.False(optionScreen.soundbool);
    }
}

public class LoadingTests : SceneTest
{
    [Fact]
    public void Loading()
    {
        Screen.width = 1920; Screen.height = 1080;
        Globalvar.levelno = 1;
        Globalvar.gamestates = "circuit";
        GUITexture image = Tex("image", 0.5f, 0.5f, 10, 10), sized = Tex("loadingimg", 0.5f, 0.5f, 200, 50);
        Script<loading>(Obj("loading"), l => l.loadingimg = image);
        Obj("text").AddComponent<textxml>();
        Frames();
        // At 1920 by 1080 the loading image scales its 348.75 by 82.5 base per axis, to 523.125 by
        // 111.375. The 200 by 50 texture scales both sides by the width ratio 1.5, giving 75 high
        // rather than 67.5.
        Assert.Equal(new Rect(0, 0, 1920 * 348.75f / 1280, 1080 * 82.5f / 800), image.pixelInset);
        Assert.Equal(new Rect(0, 0, 300, 75), sized.pixelInset);
        // A fresh install: level 1 counts as unlocked.
        Assert.Equal(4, Application.loadedLevel);
    }
}

public class ContinueTests : SceneTest
{
    [Fact]
    public void Continue()
    {
        MainCamera();
        Box("continue", 0, 0, 0, "con_btn");
        GUITexture loadingImage = Tex("Loading", 0.5f, 0.5f, 10, 10);
        // With a win on level 1, three frames move the level number to 2 and keep the loading
        // image hidden. Tapping the "con_btn" box then shows it and loads scene 2.
        Globalvar.win = true;
        Globalvar.levelno = 1;
        Script<selectLevel>(Obj("select"));
        Frames(3);
        Assert.Equal(2, Globalvar.levelno);
        Assert.False(loadingImage.enabled);
        Tap(640, 400);
        Assert.True(loadingImage.enabled);
        Assert.Equal(2, Application.loadedLevel);
    }
}
