/*
 * Drives the host as a player would and checks the resulting scene: each test calls Player.Load,
 * feeds commands through Player.Run or Player.Main, and looks objects up by paths under Canvas.
 * Because the scene, prefabs and input are static, every test starts with Load, which rebuilds the
 * prefabs, clears the roots and resets the quit flag. Lookups give null for objects that are
 * inactive or removed, so Assert.Null means a screen has closed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    static GameObject Find(string path) => GameObject.Find("Canvas/" + path);

    static void Menu()
    {
        Player.Load();
        // 2.1 seconds is 126 frames, just past the two-second splash checked below.
        Player.Run("wait 2.1");
    }

    static void BackToMenu(string screen, string press)
    {
        Player.Run(press);
        Assert.Null(Find(screen));
        Assert.NotNull(Find("UIMain"));
    }

    [Fact]
    public void StartShowsSplashForTwoSecondsThenMenu()
    {
        Player.Load();
        Player.Run("wait 1.9");
        Assert.NotNull(Find("PlatFormShow"));
        Assert.Null(Find("UIMain"));
        Player.Run("wait 0.2");
        Assert.Null(Find("PlatFormShow"));
        Assert.Equal(new Vector3(0, 0, 0), Find("UIMain").transform.localPosition);
    }

    [Fact]
    public void ArrowsMoveHighlightOverGridAndStopAtEdges()
    {
        Menu();
        // Pairs of key and expected highlighted button on the two-row menu grid: a move past an
        // edge leaves the highlight where it is, and LeftArrow from Button_TiDu lands on
        // Button_PixelPointTest.
        var steps = new[] { ("", "PixelPointTest"), ("UpArrow", "PixelPointTest"), ("LeftArrow", "PixelPointTest"), ("RightArrow", "TailTest"), ("RightArrow", "Color"), ("RightArrow", "Color"), ("DownArrow", "GrayScale"), ("DownArrow", "GrayScale"), ("LeftArrow", "TiDu"), ("LeftArrow", "PixelPointTest") };
        foreach (var (key, button) in steps)
        {
            Player.Run(key);
            Transform highlight = Find("UIMain/G_Image_BackGround").transform;
            Transform target = Find("UIMain/Button_" + button).transform;
            Vector2 size = target.GetComponent<RectTransform>().sizeDelta;
            Assert.Equal(target.position, highlight.position);
            // The highlight is 25 wider and 10 taller than its button: 400 by 150 gives 425 by
            // 160.
            Assert.Equal(new Vector2(size.x + 25, size.y + 10), highlight.GetComponent<RectTransform>().sizeDelta);
        }
    }

    [Fact]
    public void MenuShowsPressedKey()
    {
        Menu();
        Player.Run("RightArrow");
        Assert.Equal("按下的键值为：RightArrow  275", Find("UIMain/LogTxt").GetComponent<Text>().text);
        Player.Run("click Button_GrayScale");
        Player.Run("10");
        // KeyCode 10 has no name, so its ToString is "10" and the number shows twice.
        Assert.Equal("按下的键值为：10  10", Find("UIMain/LogTxt").GetComponent<Text>().text);
    }

    [Theory]
    [InlineData("Button_PixelPointTest", "UIHuaiDianTest")]
    [InlineData("Button_TailTest", "UITuoWeiTest")]
    [InlineData("Button_Color", "UISeCaiGuoDuTest")]
    [InlineData("Button_GrayScale", "UIHuiJieTest")]
    [InlineData("Button_TiDu", "UITiDu")]
    public void ClickOnButtonOpensItsTest(string button, string screen)
    {
        Menu();
        Player.Run("click " + button);
        Assert.Null(Find("UIMain"));
        // Single also proves the prefab was cloned exactly once under the Canvas.
        Assert.Single(GameObject.Find("Canvas").transform.children, child => child.name == screen);
    }

    [Fact]
    public void EnterOpensHighlightedTest()
    {
        Menu();
        Player.Run("RightArrow");
        Player.Run("Return");
        Assert.Null(Find("UIMain"));
        Assert.NotNull(Find("UITuoWeiTest"));
    }

    [Fact]
    public void EscapeOnMenuEndsHost()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // Main reads these three lines; Escape on the menu sets the quit flag, so the third line
        // is never run and the tail screen is never printed.
        Console.SetIn(new StringReader("wait 2.1\nEscape\nclick Button_TailTest\n"));
        Player.Main();
        Assert.Contains("UIMain", output.ToString());
        Assert.DoesNotContain("UITuoWeiTest", output.ToString());
    }

    [Fact]
    public void DeadPixelTestShowsFiveBackgroundsThenReturns()
    {
        Menu();
        Player.Run("Return");
        // Four different inputs, a mouse click, an unnamed key, KeypadEnter and Return, each
        // reveal one more background; the loop checks that 1 to 4 are shown before each press, and
        // a fifth click returns to the menu.
        string[] presses = { "click", "10", "KeypadEnter", "Return" };
        for (int shown = 1; shown < 5; shown++)
        {
            Assert.Equal(shown, Enumerable.Range(1, 5).Count(i => Find("UIHuaiDianTest/BackGround" + i) != null));
            Player.Run(presses[shown - 1]);
        }
        Assert.NotNull(Find("UIHuaiDianTest/BackGround5"));
        BackToMenu("UIHuaiDianTest", presses[0]);
    }

    [Fact]
    public void TailBlocksMoveAndTurnAtEdges()
    {
        Menu();
        Player.Run("click Button_TailTest");
        // Per-frame speed of each block, 0.02 + 0.04 * i; after the click's two frames block i is
        // at x = 2 * speed, 0.04 for block 0.
        float[] speeds = { 0.02f, 0.06f, 0.10f, 0.14f, 0.18f, 0.22f, 0.26f };
        Transform[] blocks = Enumerable.Range(0, 7).Select(i => Find("UITuoWeiTest/Block" + i).transform).ToArray();
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(2 * speeds[i], blocks[i].position.x, 0.001f);
        }
        float[] low = new float[7];
        float[] high = new float[7];
        // 1200 frames, 20 seconds, record each block's extremes; a block may pass 8 or -7 by at
        // most one step before it turns.
        for (int frame = 0; frame < 1200; frame++)
        {
            for (int i = 0; i < 7; i++)
            {
                low[i] = Math.Min(low[i], blocks[i].position.x);
                high[i] = Math.Max(high[i], blocks[i].position.x);
            }
            Player.Run("");
        }
        for (int i = 0; i < 7; i++)
        {
            Assert.InRange(high[i], 8, 8 + speeds[i] + 0.001f);
            Assert.InRange(low[i], -7 - speeds[i] - 0.001f, -7);
        }
        BackToMenu("UITuoWeiTest", "10");
    }

    [Theory]
    [InlineData("Button_GrayScale", "UIHuiJieTest", "KeypadEnter")]
    [InlineData("Button_Color", "UISeCaiGuoDuTest", "click")]
    public void TestScreenStandsUntilPress(string button, string screen, string press)
    {
        Menu();
        Player.Run("click " + button);
        // A second of frames and an arrow key leave the screen open; only the listed press closes
        // it.
        Player.Run("wait 1");
        Player.Run("UpArrow");
        Assert.NotNull(Find(screen));
        BackToMenu(screen, press);
    }

    [Fact]
    public void GrayGradientFillsSixteenRowsOfLevels()
    {
        Menu();
        Player.Run("click Button_TiDu");
        var cells = Find("UITiDu/G_GridTiDu").transform.children;
        Assert.Equal(256, cells.Count);
        for (int i = 0; i < 16; i++)
        {
            for (int j = 0; j < 16; j++)
            {
                Assert.True(cells[i * 16 + j].gameObject.activeSelf);
                // Row i, column j expects red level i + j * (i + 1): i = 2, j = 3 gives 11, and i
                // = j = 15 gives 255, compared to 3 decimal places.
                Assert.Equal(i + j * (i + 1), cells[i * 16 + j].GetComponent<Image>().color.r * 255, 3);
            }
        }
        BackToMenu("UITiDu", "Return");
    }

    [Fact]
    public void HelpersCloneCreateSplitAndMeasureAngles()
    {
        Player.Load();
        GameObject canvas = GameObject.Find("Canvas");
        GameObject ui = myHelp.CreateUI(canvas, "Prefab/UIHuiJieTest");
        Assert.NotSame(Resources.Load("Prefab/UIHuiJieTest"), ui);
        Assert.Same(canvas.transform, ui.transform.parent);
        Assert.True(ui.activeSelf);
        GameObject a = myHelp.createGameObject("A", canvas);
        Assert.Equal("A", a.name);
        Assert.Same(canvas.transform, a.transform.parent);
        GameObject copy = myHelp.CloneAndSetParent(ui, a, new Vector3(1, 2, 3), new Quaternion(0, 0, 0, 1), new Vector3(2, 2, 2));
        Assert.Same(a.transform, copy.transform.parent);
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.localPosition);
        Assert.Equal(new Vector3(2, 2, 2), copy.transform.localScale);
        myHelp.CloneAndSetParent(copy, a, out GameObject plain);
        Assert.Same(a.transform, plain.transform.parent);
        Assert.Equal(new Vector3(0, 0, 0), plain.transform.localPosition);
        Assert.Equal(new Vector3(1, 1, 1), plain.transform.localScale);
        Assert.Equal("b", myHelp.SplitString("a_b_c", 3, 1));
        GameObject b = myHelp.createGameObject("B", canvas);
        // With a at the origin, angleAB reads as the angle of b around the y axis, measured from
        // +z towards +x: (1, 0, 0) gives π/2 and (-1, 0, 0) gives 3π/2.
        foreach (var (x, z, angle) in new[] { (0f, 1f, 0.0), (1f, 0f, Math.PI / 2), (0f, -1f, Math.PI), (-1f, 0f, 3 * Math.PI / 2) })
        {
            b.transform.position = new Vector3(x, 0, z);
            Assert.Equal(angle, myHelp.angleAB(a, b), 4);
        }
    }
}
