using UnityEngine;
using Xunit;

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
        Assert.Equal(new Rect(0.1f, 0.2f, 200, 100), play.pixelInset);

        Frames(130);
        float x = (1298 - 100) / 2f / 1298 + 0.25f;
        Assert.Equal(x, play.transform.position.x, 3);
        Assert.Equal(0.06f, title.transform.position.x, 3);
        Tap(x * 1298 + 10, 0.2f * 800 + 10);
        Assert.Equal(1, Application.loadedLevel);
    }
}
