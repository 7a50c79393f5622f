using UnityEngine;

public class ScrollTitle : MonoBehaviour
{
    RectTransform rct;
    public static bool state;

    void Awake()
    {
        // Static outlives scene reloads, so reset each load.
        state = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        rct = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if(rct.anchoredPosition.x < 0f)
        {
            // May overshoot zero by one frame's step.
            rct.Translate(Vector3.right * 500f * Time.deltaTime);
        }
        else
        {
            state = true;
        }
    }
}
