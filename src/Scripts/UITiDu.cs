/*
 * Fills a grid with 256 gray swatches cloned from G_Item, then returns to the main menu on a click
 * or confirm key, as the other test screens do.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITiDu : MonoBehaviour
{
    //分辨率    水平显示列数
    /// <summary>
    /// 
    /// 2.1     28
    /// 1.6     21
    /// 1.33    18
    /// 1       13
    /// 0.67    9
    /// 0.33    4
    /// 
    /// </summary>
    public GameObject G_Item;
    public GameObject G_GridTiDu;
    private float n = 0;
    private GameObject obj;
    KeyCode DPAD_CENTER = (KeyCode)10;
    void Start()
    {
        for (int i = 0; i < 16; i++)
        {
            for (int j = 0; j < 16; j++)
            {
                obj= myHelp.CloneAndSetParent(G_Item, G_GridTiDu, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 0), new Vector3(1, 1, 1));
                obj.GetComponent<Image>().color = new Color(n/255, n / 255, n / 255);
                obj.SetActive(true);
                n = n + (i + 1);
            }
            // Takes back the row's 16 steps and adds 1, so row i starts at gray level i and steps
            // by i+1. Row 0 runs 0 to 15, and row 15 runs 15, 31 up to 255.
            n = n - (i + 1)-15*(i+1) + 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) ||Input.GetKeyDown(DPAD_CENTER) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            main.g_G_UIMain.SetActive(true);
            Destroy(this.gameObject);
        }
    }
}
