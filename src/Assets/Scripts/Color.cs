using UnityEngine;
using UnityEngine.UI;

public class Color : MonoBehaviour
{
    public Image Fill;
    public Slider boost;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Thresholds are checked highest first, so 4 shows green and 2 amber; negative values
        // leave the color as it was.
        if (boost.value >= 3.75)
        {
            Fill.color = new Color32(0,255,0,100);
        }
        else if (boost.value >= 1.5)
        {
            Fill.color = new Color32(244,185,66,100);
        }
        else if (boost.value >= 0)
        {
            Fill.color = new Color32(255,0,0,100);
        }
        
    }
}
