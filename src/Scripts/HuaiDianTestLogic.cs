/*
 * Shows background images one at a time, advancing on each click or confirm key, then returns to
 * the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuaiDianTestLogic : MonoBehaviour
{
    public GameObject[] G_BackGround;
    private int BgIndex=0;
    KeyCode DPAD_CENTER = (KeyCode)10;
    // Start is called before the first frame update
    void Start()
    {
        // Index 0 is shown before any input, so the first press shows index 1.
        G_BackGround[BgIndex].SetActive(true);
        BgIndex++;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(DPAD_CENTER)  || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            // Presses two to four show indices 2 through 4; the sixth press reactivates the menu
            // and destroys this screen, so G_BackGround needs at least 5 entries.
            if(BgIndex<=4)
            {
                G_BackGround[BgIndex].SetActive(true);
                BgIndex++;
            }
            else
            {
                main.g_G_UIMain.SetActive(true);
                Destroy(this.gameObject);
            }
            
        }
    }
}
