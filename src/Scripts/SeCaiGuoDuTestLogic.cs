/*
 * Waits for a click, Enter, keypad Enter or the DPAD_CENTER key code, then shows the shared main
 * menu and destroys its own object.
 */
using UnityEngine;

public class SeCaiGuoDuTestLogic : MonoBehaviour
{
    KeyCode DPAD_CENTER = (KeyCode)10;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) ||Input.GetKeyDown(DPAD_CENTER)  || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            main.g_G_UIMain.SetActive(true);
            Destroy(this.gameObject);
        }
    }
}
