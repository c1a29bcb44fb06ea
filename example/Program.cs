// The start: a console host that does Unity's part for scenes 0 to 4. It builds, scene by scene, just
// the objects the scripts find (with blank placeholder textures), plays frames and input as a user
// would, and builds the next scene whenever a script loads one.
using System;
using RacingGameKit;
using UnityEngine;
using static Scene;

static class Program
{
    static void Main()
    {
        Load();
        Frames(150);                                   // the menu slides in
        Click(GameObject.Find("play").guiTexture);     // Play
        Frames(5);
        Click(640, 400);                               // career, in the front slot
        Frames(5);
        Click(640, 400);                               // level 1
        Frames(5);                                     // loading goes on to the track
        for (int second = 1; second <= 3; second++)
        {
            Frames(60);
            Console.WriteLine($"HUD at {second} s: " + string.Join(" | ", GUI.boxes.ConvertAll(b => b.text)));
        }
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Host.Frame();
            if (Application.isLoadingLevel) Load();
        }
    }

    static void Click(GUITexture button)
    {
        Rect r = button.GetScreenRect();
        Click(r.x + r.width / 2, r.y + r.height / 2);
    }

    static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseDown = Input.mouseHeld = true;
        Frames(1);
        Input.mouseHeld = false;
        Input.mouseUp = true;
        Frames(1);
    }

    static void Load()
    {
        Host.NewScene();
        string[] names = { "main menu", "mode select", "level select", "loading", "track 1" };
        Console.WriteLine($"== scene {Application.loadedLevel}: {names[Application.loadedLevel]}");
        switch (Application.loadedLevel)
        {
            case 0:
                Script<mainMenu>(Obj("menu"), m =>
                {
                    m.PlayBtn = Tex("play", 0.1f, 0.2f, 100, 50); m.title = Tex("title", 0.1f, 0.8f, 300, 80);
                    m.title2 = Tex("title2", 0.1f, 0.7f, 300, 80); m.title3d = Tex("title3d", 0.5f, 0.5f, 200, 200);
                    m.arrow = Tex("arrow", 0.8f, 0.2f, 50, 50); m.bg = Tex("bg", 0.5f, 0.5f, 1, 1);
                    m.break1 = Tex("break1", 0.5f, 0.5f, 1, 1); m.break2 = Tex("break2", 0.5f, 0.5f, 1, 1);
                });
                break;
            case 1:
                MainCamera();
                GameObject glow = Obj("glow");
                glow.AddComponent<Renderer>();
                Script<selectMode>(Obj("modes"), m =>
                {
                    m.positions = new[] { Obj("slot0", 0, 0, -8).transform, Obj("slot1", 3, 0, -5).transform, Obj("slot2", 0, 0, -2).transform, Obj("slot3", -3, 0, -5).transform };
                    m.career = Box("career", 0, 0, -8, "buttons"); m.Knockout = Box("knockout", 3, 0, -5, "buttons");
                    m.time = Box("time", 0, 0, -2, "buttons"); m.survival = Box("survial", -3, 0, -5, "buttons");
                    m.glow = glow; m.bg = Tex("bg", 0.5f, 0.5f, 1, 1);
                });
                break;
            case 2:
                Box("lvl_1", 0, 0, 0); Box("lvl_2", 10, 0, 0); Box("lvl_3", 20, 0, 0); Box("options", 6, 4, 0);
                GameObject overlay = Obj("OptionScreen", 0.25f, 0.1f);
                overlay.AddComponent<GUITexture>();
                GUITexture sound = Tex("sound", 0.3f, 0.3f, 100, 100), music = Tex("music", 0.5f, 0.3f, 100, 100);
                sound.transform.parent = music.transform.parent = overlay.transform;
                Script<optionScreen>(overlay, o => { o.sound = sound; o.music = music; });
                GameObject cam = Obj("Main Camera", 0, 0, -10);
                MainCamera(cam);
                Script<cameraTwin>(cam, c =>
                {
                    c.place = new[] { Obj("place1", 0, 0, -10).transform, Obj("place2", 10, 0, -10).transform, Obj("place3", 20, 0, -10).transform };
                    c.locked = Tex("locked", 0.5f, 0.5f, 64, 64); c._lock = Tex("lock", 0.5f, 0.5f, 64, 64);
                    c.back = Tex("back", 0, 0.9f, 100, 80); c.home = Tex("home", 0.9f, 0.9f, 100, 80);
                });
                break;
            case 3:
                Script<loading>(Obj("loading"), l => l.loadingimg = Tex("loadingimg", 0.5f, 0.5f, 200, 50));
                Obj("text").AddComponent<textxml>();
                break;
            case 4:
                Obj("configs").AddComponent<gameConfigs>();
                GameObject race = Obj("_RaceManager");
                Race_Manager manager = race.AddComponent<Race_Manager>();
                manager.RegisteredRacers.Add(new Racer_Detail { IsPlayer = true, RacerStanding = 2 });
                manager.RegisteredRacers.Add(new Racer_Detail { RacerStanding = 1 });
                race.AddComponent<RaceUIMobileSample>().PlayerSpeed = 92;
                race.AddComponent<_hudUI>();
                Tex("camviewbtn", 0.9f, 0.85f, 128, 64);
                GameObject gameCamera = Obj("_GameCamera");
                MainCamera(gameCamera);
                gameCamera.AddComponent<Race_Camera>();
                gameCamera.AddComponent<cameraView>();
                break;
        }
    }
}
