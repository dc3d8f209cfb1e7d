using UnityEngine;

public class Story : MonoBehaviour
{
    public GameObject[] dialogue;
    public int sentence;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the current sentence every frame, so sentence must stay below the array length.
        dialogue[sentence].SetActive(true);
    }

    public void Next()
    {
        dialogue[sentence].SetActive(false);
        sentence ++;
        // Eight calls reach the end and load Level1, and index 8 is never shown.
        if (sentence == 8)
        {
            Application.LoadLevel("Level1");
        }
    }
}
