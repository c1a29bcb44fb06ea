/*
 * Drives the showroom, money and store scripts with scripted taps and frames on a 1280 by 800
 * screen, then checks the texts, saved values and purchase requests that result. Each class builds
 * the objects its scripts expect, either by name or through fields set in Script callbacks, before
 * it plays any input. Taps aimed at textures use pixels derived from the textures' normalised
 * positions. Store checks count the entries in GoogleIAB.asked to see how many purchase requests a
 * press made.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;
using static Scene;

public class ShowroomTests : SceneTest
{
    GUITexture buy, lockIcon;
    GUIText nomoney, buyText;

    /// <summary>
    /// The constructor builds the scene, so every test here starts with the showroom already set
    /// up.
    /// </summary>
    public ShowroomTests() => Build();

    void Build()
    {
        MainCamera();
        Box("next", -3, 0, 0, "next_btn"); Box("pre", 3, 0, 0, "pre_btn");
        Box("home", -3, 3, 0, "home_btn"); Box("back", 3, 3, 0, "back_btn");
        GameObject[] cars = { Car("car0", 0), Car("car1", 500) };
        buy = Tex("buy", 0.5f, 0.1f, 100, 50);
        buyText = Obj("buyText").AddComponent<GUIText>();
        buyText.transform.parent = buy.transform;
        lockIcon = Tex("lock", 0, 0, 10, 10);
        nomoney = Obj("nomoney").AddComponent<GUIText>();
        Script<carSelection>(Obj("showroom"), c =>
        {
            c.cars = cars; c.spawbPos = Obj("spawn", 0, -5, 0).transform; c._buy = buy; c._lock = lockIcon; c.nomoney = nomoney;
        });
        Obj("forbaserotation");
        Tex("menuupgrade", 0, 0, 10, 10);
        Obj("base").AddComponent<carrotate>();
        // One frame is played so that the scene has run once before a test taps anything.
        Frames();
    }

    static GameObject Car(string name, int cost)
    {
        GameObject car = Obj(name, 0, 100, 0);
        car.AddComponent<carinfo>().carcost = cost;
        return car;
    }

    static float Yaw(string name) => GameObject.Find(name).transform.localEulerAngles.y;

    [Fact]
    public void Showroom()
    {
        Frames(60);
        // Assert.Equal's last argument is the number of decimal places compared. Here the yaw is
        // rounded to a whole degree after 61 frames in total, counting the one played in Build.
        Assert.Equal(20, Yaw("car0(Clone)"), 0);
        Assert.Equal(5, GameObject.Find("forbaserotation").transform.localEulerAngles.z, 0);
        // The second car costs 500, so buying it from 800 should leave 300.
        Globalvar.currency = 800;
        Tap(640 + 3 * 80, 400);
        Assert.Null(GameObject.Find("car0(Clone)"));
        Assert.Equal(2, Globalvar.carUpgrade);
        Assert.True(lockIcon.enabled);
        Assert.Equal("BUY", buyText.text);

        // The buy texture sits at 0.5 by 0.1 of the screen, which is pixel 640, 80. Adding 10 to
        // each coordinate puts the tap inside its 100 by 50 area.
        Tap(640 + 10, 80 + 10);
        Assert.Equal(300, Globalvar.currency);
        Assert.Equal(300, PlayerPrefs.GetInt("currency"));
        Assert.False(lockIcon.enabled);
        Assert.Equal("EQUIPED", buyText.text);

        // Buying again on the car that is already owned must switch the text to equipped without
        // spending anything more.
        Tap(640 - 3 * 80, 400);
        Assert.Equal("EQUIP", buyText.text);
        Tap(640 + 10, 80 + 10);
        Assert.Equal("EQUIPED", buyText.text);
        Assert.Equal(300, Globalvar.currency);
        float yaw = Yaw("car0(Clone)");
        Frames(60);
        // The equipped car is expected to keep turning by about 20 degrees every 60 frames. The
        // comparison is to one decimal place.
        Assert.Equal(yaw + 20, Yaw("car0(Clone)"), 1);

        Tap(640 + 3 * 80, 400 + 3 * 80);
        Assert.Equal(2, Application.loadedLevel);
        Tap(640 - 3 * 80, 400 + 3 * 80);
        Assert.Equal(0, Application.loadedLevel);

        // Rebuilding the scene acts like a return to the showroom. The bought car must stay
        // unlocked, but it is no longer the equipped one.
        Host.NewScene();
        Build();
        Tap(640 + 3 * 80, 400);
        Assert.False(lockIcon.enabled);
        Assert.Equal("EQUIP", buyText.text);
        Assert.Equal(300, Globalvar.currency);
    }

    [Fact]
    public void Showroom_BuyingWithTooLittleMoney()
    {
        // 499 is one below the car's cost of 500, the smallest shortfall.
        Globalvar.currency = 499;
        Tap(640 + 3 * 80, 400);
        Tap(640 + 10, 80 + 10);
        Assert.True(nomoney.enabled);
        Assert.Equal(499, Globalvar.currency);
        Assert.True(lockIcon.enabled);
        // At 1/60 s a frame, 65 frames is just over a second, after which the warning is expected
        // to be hidden.
        Frames(65);
        Assert.False(nomoney.enabled);
    }
}

public class MoneyTests : SceneTest
{
    [Fact]
    public void Money()
    {
        Globalvar.stars = 3;
        GUIText dollars = Obj("dollars").AddComponent<GUIText>(), stars = Obj("stars").AddComponent<GUIText>();
        Script<upgrade>(Obj("upgrade"), u => { u.dollor = dollars; u.stars = stars; });
        Frames();
        Assert.Equal("50000", dollars.text);
        Assert.Equal("3", stars.text);

        Collider player = Obj("car", tag: "Player").AddComponent<BoxCollider>();
        GameObject money = Obj("money");
        money.AddComponent<currencyAssign>().effect = Obj("fx");
        money.SendMessage("OnTriggerEnter", player);
        // The first effect is renamed so that only the second trigger's effect keeps the clone
        // name for the null check.
        GameObject.Find("fx(Clone)").name = "first fx";
        money.SendMessage("OnTriggerEnter", player);
        Frames();
        Assert.Equal("50200", dollars.text);
        Assert.Null(GameObject.Find("fx(Clone)"));
        // Clearing the in-memory currency shows that a new upgrade script reads the saved 50200
        // rather than the global field.
        Globalvar.currency = 0;
        Script<upgrade>(Obj("upgrade after a restart"), u => { u.dollor = dollars; u.stars = stars; });
        Frames();
        Assert.Equal("50200", dollars.text);

        GameObject coin = Obj("coin");
        Collider trigger = coin.AddComponent<BoxCollider>();
        AudioSource audio = coin.AddComponent<AudioSource>();
        Script<currencyPickUp>(coin, c => c.currency = Obj("coinModel"));
        Frames();
        coin.SendMessage("OnTriggerEnter", player);
        Frames();
        Assert.True(audio.isPlaying);
        Assert.Null(GameObject.Find("coinModel(Clone)"));
        Assert.False(trigger.enabled);
        // A single ten-second frame lets the coin respawn and turn its trigger back on.
        Frames(1, 10f);
        Assert.NotNull(GameObject.Find("coinModel(Clone)"));
        Assert.True(trigger.enabled);
    }
}

public class StoreTests : SceneTest
{
    GUITexture[] buttons;

    void Open()
    {
        Host.NewScene();
        buttons = new[] { Tex("noAds", 0.1f, 0.1f, 100, 100), Tex("cars", 0.4f, 0.1f, 100, 100), Tex("all", 0.7f, 0.1f, 100, 100) };
        Script<Store>(Obj("store"), s => { s.btn1 = buttons[0]; s.btn2 = buttons[1]; s.btn3 = buttons[2]; });
        Frames(2);
    }

    bool[] Shown() => buttons.Select(b => b.gameObject.activeSelf).ToArray();

    [Fact]
    public void Store()
    {
        Open();
        // Opening the store is expected to make one request per product, three in all.
        Assert.Equal(3, GoogleIAB.asked.Count);
        Assert.Equal(new[] { true, true, true }, Shown());
        // The tap lands at pixel 906, 90, which is inside the third button, the one at 0.7 by 0.1.
        Tap(0.7f * 1280 + 10, 80 + 10);
        Frames();
        Assert.Equal("", PlayerPrefs.GetString(GameEnums.car7unlock));

        // Only a test's own call marks a product bought; a press after the unpaid answer asks again.
        GoogleIAB.bought.Add(GoogleIAB.asked.Last());
        Tap(0.7f * 1280 + 10, 80 + 10);
        Frames();
        // Five requests in total: three on opening and one for each of the two presses.
        Assert.Equal(5, GoogleIAB.asked.Count);
        Assert.Equal("true", PlayerPrefs.GetString(GameEnums.car2unlock));
        Assert.Equal(10, PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs));
        Assert.Equal(new[] { true, false, false }, Shown());

        PlayerPrefs.DeleteAll();
        // GoogleIAB.bought is not cleared, so reopening with empty prefs must restore the unlocks
        // from the bought list alone.
        Open();
        Assert.Equal(new[] { true, false, false }, Shown());
        Assert.Equal("true", PlayerPrefs.GetString(GameEnums.car7unlock));
    }

    [Fact]
    public void Store_OneRequestAtATime()
    {
        Open();
        // Stacking the second button on the first makes one tap hit both. A count of 4 shows that
        // only one request went out.
        buttons[1].transform.position = buttons[0].transform.position;
        Tap(0.1f * 1280 + 10, 80 + 10);
        Assert.Equal(4, GoogleIAB.asked.Count);
        WebViewTest.ismoreGamesShowing = true;
        Tap(0.1f * 1280 + 10, 80 + 10);
        // The constructor does not reset this flag, so it has to be cleared here to keep it from
        // leaking into other tests.
        WebViewTest.ismoreGamesShowing = false;
        Assert.Equal(4, GoogleIAB.asked.Count);
    }
}
