// The start: plays the Unity player's part, loading the scene and prefabs that the engine would, then running frames with typed input.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Screen size given to the splash, the full-screen test prefabs and the Canvas; any width
    /// above zero also makes Make add a RectTransform.
    /// </summary>
    const float Width = 1920;
    const float Height = 1080;

    /// <summary>
    /// An empty line runs first, so one frame happens before any input; the active Canvas tree is
    /// printed after every line, and the loop stops when input ends or Application.quit is set.
    /// </summary>
    public static void Main()
    {
        Load();
        string line = "";
        while (line != null)
        {
            Run(line);
            Console.Write(Screen());
            // Quit is checked before reading, so no line after the one that quits is ever run.
            line = Application.quit ? null : Console.ReadLine();
        }
    }

    /// <summary>
    /// Builds each prefab as a root and files it under "Prefab/&lt;name&gt;", then clears the root
    /// list so none of them is live and only the Canvas is in the scene. Resetting quit lets Load
    /// start a fresh session in the same process.
    /// </summary>
    public static void Load()
    {
        Application.quit = false;
        Prefab(Make("PlatFormShow", null, 0, 0, Width, Height, typeof(Image)));

        GameObject menu = Make("UIMain", null, 0, 0, 0, 0, typeof(main));
        main logic = menu.GetComponent<main>();
        // Lays buttons on a grid: column 0, 1, 2 gives x -500, 0, 500 and row 0, 1 gives y 150,
        // -150, so Button_TiDu (row 1, column 1) sits at (0, -150), 400 by 150.
        Button Button(string name, int row, int column)
        {
            return Make(name, menu, column * 500 - 500, 150 - row * 300, 400, 150, typeof(Button), typeof(Image)).GetComponent<Button>();
        }
        logic.G_UIMain = menu;
        logic.G_Image_BackGround = Make("G_Image_BackGround", menu, 0, 0, 1, 1, typeof(Image));
        logic.G_Button_PixelPointTest = Button("Button_PixelPointTest", 0, 0);
        logic.G_Button_TailTest = Button("Button_TailTest", 0, 1);
        logic.G_Button_Color = Button("Button_Color", 0, 2);
        logic.G_Button_TiDu = Button("Button_TiDu", 1, 1);
        logic.G_Button_GrayScale = Button("Button_GrayScale", 1, 2);
        logic.LogTxt = Make("LogTxt", menu, 0, -400, 1000, 60, typeof(Text)).GetComponent<Text>();
        Prefab(menu);

        GameObject pixels = Make("UIHuaiDianTest", null, 0, 0, 0, 0, typeof(HuaiDianTestLogic));
        pixels.GetComponent<HuaiDianTestLogic>().G_BackGround = Enumerable.Range(1, 5).Select(i => Hide(Make("BackGround" + i, pixels, 0, 0, Width, Height, typeof(Image)))).ToArray();
        Prefab(pixels);

        GameObject tail = Make("UITuoWeiTest", null, 0, 0, 0, 0, typeof(TuoWeiTestLogic));
        Type[] blocks = { typeof(NewBehaviourScript), typeof(NewBehaviourScript1), typeof(NewBehaviourScript2), typeof(NewBehaviourScript3), typeof(NewBehaviourScript4), typeof(NewBehaviourScript5), typeof(NewBehaviourScript6) };
        for (int i = 0; i < blocks.Length; i++)
        {
            // Block i sits at y 3 - i, so the seven blocks stack from 3 down to -3 at x 0.
            Make("Block" + i, tail, 0, 3 - i, 1, 1, blocks[i], typeof(Image));
        }
        Prefab(tail);

        Prefab(Make("UIHuiJieTest", null, 0, 0, Width, Height, typeof(HuiJieTestLogic), typeof(Image)));
        Prefab(Make("UISeCaiGuoDuTest", null, 0, 0, Width, Height, typeof(SeCaiGuoDuTestLogic), typeof(Image)));

        GameObject gradient = Make("UITiDu", null, 0, 0, 0, 0, typeof(UITiDu));
        UITiDu cells = gradient.GetComponent<UITiDu>();
        cells.G_GridTiDu = Make("G_GridTiDu", gradient, 0, 0, 0, 0);
        cells.G_Item = Hide(Make("G_Item", gradient, 0, 0, 60, 60, typeof(Image)));
        Prefab(gradient);

        // Takes every prefab out of the scene; they stay reachable only through Resources.Load.
        GameObject.roots.Clear();
        GameObject canvas = Make("Canvas", null, 0, 0, Width, Height, typeof(MainLogic));
        canvas.GetComponent<MainLogic>().G_UIClone = canvas;
    }

    /// <summary>
    /// A command runs two frames because Frame clears the input at the end of each frame: the first
    /// frame sees it, the second runs without it. An empty line runs one frame, and "wait 2.1" runs
    /// 2.1 * 60 rounded, 126 frames.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 2;
        if (words.Length == 0)
        {
            frames = 1;
        }
        else if (words[0] == "wait")
        {
            frames = (int)Math.Round(float.Parse(words[1]) * 60);
        }
        else if (words[0] == "click" && words.Length > 1)
        {
            // Invokes the listeners of the first active button with that name without setting the
            // mouse flag; an unknown name does nothing, but two frames still run.
            GameObject.Active<Button>().FirstOrDefault(button => button.name == words[1])?.onClick.Invoke();
        }
        else if (words[0] == "click")
        {
            Input.mouse = true;
        }
        else if (Enum.TryParse(words[0], out KeyCode key))
        {
            Input.key = key;
        }
        else
        {
            Console.WriteLine("unknown line: " + line);
        }
        for (int i = 0; i < frames; i++)
        {
            MonoBehaviour.Frame();
        }
    }

    /// <summary>
    /// Walks the Canvas depth first with two spaces of indent per level, printing only active
    /// objects and never descending into inactive ones; positions are world positions and colours
    /// are scaled to 0-255, so white prints "colour 255 255 255".
    /// </summary>
    public static string Screen()
    {
        var text = new StringBuilder();
        void Print(Transform parent, string indent)
        {
            foreach (Transform child in parent.children.Where(child => child.gameObject.activeSelf))
            {
                text.Append($"{indent}{child.name} ({child.position.x:0.##}, {child.position.y:0.##})");
                if (child is RectTransform rect)
                {
                    text.Append($" size {rect.sizeDelta.x:0.##}x{rect.sizeDelta.y:0.##}");
                }
                if (child.GetComponent<Image>() is Image image)
                {
                    text.Append($" colour {image.color.r * 255:0} {image.color.g * 255:0} {image.color.b * 255:0}");
                }
                if (child.GetComponent<Text>() is Text label)
                {
                    text.Append($" text \"{label.text}\"");
                }
                text.AppendLine();
                Print(child, indent + "  ");
            }
        }
        Print(GameObject.Find("Canvas").transform, "");
        return text.ToString();
    }

    /// <summary>
    /// Only a positive width adds a RectTransform, so zero-sized containers keep a plain Transform
    /// and print no size; a null parent leaves the object a root.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float width, float height, params Type[] components)
    {
        var obj = new GameObject(name);
        if (width > 0)
        {
            obj.AddComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        }
        foreach (Type type in components)
        {
            obj.AddComponent(type);
        }
        obj.transform.SetParent(parent?.transform);
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject Hide(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    static void Prefab(GameObject obj)
    {
        // A later Load overwrites the entry of the same name.
        Resources.prefabs["Prefab/" + obj.name] = obj;
    }
}
