using UnityEngine;

public class NewBehaviourScript2 : MonoBehaviour
{
    private int step;
    private float speed = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // step keeps its value between -7 and 8; at 0.1 per frame the 15-unit span takes about 150
        // frames.
        if (transform.position.x >= 8)
        {
            step = 1;
        }
        else if (transform.position.x <= -7)
        {
            step = 0;
        }

        switch (step)
        {
            case 0:
                transform.Translate(new Vector3(speed, 0, 0));
                break;
            case 1:
                transform.Translate(new Vector3(-1 * speed, 0, 0));
                break;
        }
    }
}
