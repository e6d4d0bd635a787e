/*
 * Runs the main menu, a 2-by-3 grid of buttons moved through with the arrow keys. A highlight
 * image is moved and resized behind the selected button. A confirm key or a mouse click hides the
 * menu and clones the matching test prefab under MainLogic.g_G_UIClone, which MainLogic.Awake must
 * already have set. The menu is published in the static g_G_UIMain so each test screen can
 * reactivate it before destroying itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class main : MonoBehaviour
{
    public GameObject G_UIMain;
    private enum UIType
    {
        main,
        PixelPointTest,//淮点
        TailTest,//拖尾
        GrayScale,//灰节
        Color,//色彩过度
        GrayTiDu//灰阶梯度
    }
   
    public Button G_Button_PixelPointTest;
    public Button G_Button_TailTest;
    public Button G_Button_GrayScale;
    public Button G_Button_Color;
    public Button G_Button_TiDu;

    public GameObject G_Image_BackGround;

    private int rowButton;//快照   记录当前按下时控件的x轴坐标
    private int columnButton;//记录当前按下时控件的y轴坐标
    private GameObject NowUI;
    public static GameObject g_G_UIMain;//场景物体一定要用静态形式接收
    /// <summary>
    /// Indexed [row, column]. Button_PixelPointTest fills both column 0 cells, so moving up or down
    /// in column 0 keeps the same button selected.
    /// </summary>
    private Button[,] arrButton = new Button[2, 3]; //真正显示在场景中的，按下【确认键】时自己手机是否可用
    private Button selectedButton;
    public  Text LogTxt;
    KeyCode DPAD_CENTER = (KeyCode)10;
    // Start is called before the first frame update
    void Start()
    {
        g_G_UIMain = G_UIMain;

        arrButton[0, 0] = G_Button_PixelPointTest;
        arrButton[0, 1] = G_Button_TailTest;
        arrButton[0, 2] = G_Button_Color;
        arrButton[1, 0] = G_Button_PixelPointTest;
        arrButton[1, 1] = G_Button_TiDu;
        arrButton[1, 2] = G_Button_GrayScale;

        // Distinct keeps the button listed twice from getting two listeners. Each lambda captures
        // its own foreach variable, so a click passes its own button.
        foreach (Button item in arrButton.Cast<Button>().Distinct())
        {
            if (item != null)
            {
                item.onClick.AddListener(() => {
                    MainButton_Click(item);
                });
            }
        }

        // Both indices start at 0, so the highlight begins on [0, 0].
        G_Image_BackGround.transform.position = new Vector3(arrButton[rowButton, columnButton].transform.position.x, arrButton[rowButton, columnButton].transform.position.y, 0);
        SetBtnState(rowButton, columnButton);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))//退出
        {
            Application.Quit();
        }

        // Moves are held to rows 0 and 1 and columns 0 to 2. A key pressed at an edge leaves the
        // selection unchanged.
        if (Input.GetKeyDown(KeyCode.UpArrow))//向上键
        {
            if (rowButton > 0)
            {
                rowButton--;
                SetBtnState(rowButton, columnButton);
            }

        }

        if (Input.GetKeyDown(KeyCode.DownArrow))//向下键
        {
            if (rowButton < arrButton.GetLength(0) - 1)
            {
                rowButton++;
                SetBtnState(rowButton, columnButton);
            }
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))//向左键
        {
            if (columnButton > 0)
            {
                columnButton--;
                SetBtnState(rowButton, columnButton);
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))//向右键
        {
            if (columnButton < arrButton.GetLength(1) - 1)
            {
                columnButton++;
                SetBtnState(rowButton, columnButton);
            }
        }
        // Keyboard confirm opens whatever SetBtnState last selected. Mouse clicks reach
        // MainButton_Click through the onClick listeners instead.
        if (Input.GetKeyDown(DPAD_CENTER) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))//确定键
        {
            MainButton_Click(selectedButton);
        }
    }

    /// <summary>
    /// Writes the name and integer code of each pressed key into LogTxt.
    /// </summary>
    private void OnGUI()
    {
        if (Input.anyKeyDown)//如果有键盘按下
        {
            Event e = Event.current; //获取当前事件
            if (e.isKey)  //如果是键盘事件
            {
                LogTxt.text = "按下的键值为：" + e.keyCode.ToString() + "  " + ((int)e.keyCode); //获取按键事件名称和获取按键Ascii值（整数值）
            }
        }
    }

    private void SetBtnState(int x, int y)
    {
        G_Image_BackGround.transform.position = arrButton[x, y].transform.position;
        // Makes the highlight 25 units wider and 10 taller than the button, so a 160x40 button
        // gets a 185x50 highlight.
        Vector2 p = new Vector2(arrButton[x, y].GetComponent<RectTransform>().sizeDelta.x + 25, arrButton[x, y].GetComponent<RectTransform>().sizeDelta.y+10);
        G_Image_BackGround.GetComponent<RectTransform>().sizeDelta = p;
        
        selectedButton = arrButton[x, y];
    }

    void MainButton_Click(Button s)
    {
        GameObject prefab =null;
        GameObject obj=null;
        // Matches on the button's GameObject name, so the scene's button names must equal these
        // strings exactly.
        switch (s.name)
        {
            
            case "Button_PixelPointTest":
                G_UIMain.SetActive(false);
                prefab = Resources.Load("Prefab/UIHuaiDianTest") as GameObject;
                break;
            case "Button_TailTest":
                G_UIMain.SetActive(false);
                prefab = Resources.Load("Prefab/UITuoWeiTest") as GameObject;
                break;
            case "Button_Color":
                G_UIMain.SetActive(false);
                prefab = Resources.Load("Prefab/UISeCaiGuoDuTest") as GameObject;
                break;
            case "Button_GrayScale":
                G_UIMain.SetActive(false);
                prefab = Resources.Load("Prefab/UIHuiJieTest") as GameObject;
                break;
            case "Button_TiDu":
                G_UIMain.SetActive(false);
                prefab = Resources.Load("Prefab/UITiDu") as GameObject;
                break;
            default:
                break;
        }
        // Clones the loaded prefab under MainLogic.g_G_UIClone with a reset local transform and
        // keeps the clone in NowUI.
        myHelp.CloneAndSetParent(prefab, MainLogic.g_G_UIClone,out obj);
        NowUI = obj;
    }
}
