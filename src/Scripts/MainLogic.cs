/*
 * Starts the app. Awake stores G_UIClone in the static g_G_UIClone, which main uses as the parent
 * when it opens test screens. Start either shows the PlatFormShow prefab for about two seconds
 * before creating UIMain, or creates UIMain at once. Awake always picks the first platform value,
 * so the timed branch runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainLogic : MonoBehaviour
{
    public GameObject G_UIClone;
    private enum PlatForm
    {
        DangBei,
        ShaFa
    }
    public static GameObject g_G_UIClone;
    private GameObject objPlatFormShow;
    private float t;
    private PlatForm platForm;
    void Awake()
    {
        platForm = PlatForm.DangBei;
        g_G_UIClone = G_UIClone;
    }
    void Start()
    {
        if (platForm == PlatForm.DangBei)
        {
            t = 0;
            objPlatFormShow = myHelp.CreateUI(G_UIClone, "Prefab/PlatFormShow");
            StartCoroutine(StartPlatformShow());
        }
        else
        {
            myHelp.CreateUI(G_UIClone, "Prefab/UIMain");
        }
    }

    IEnumerator  StartPlatformShow()
    {
        // yield return 0 waits one frame per pass, so the splash is destroyed on the first frame
        // where the summed deltaTime exceeds 2 seconds.
        while (t <= 2)
        {
            t += Time.deltaTime;
            yield return 0;
        }
        Destroy(objPlatFormShow);
        myHelp.CreateUI(G_UIClone, "Prefab/UIMain");
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
