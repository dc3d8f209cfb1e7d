/*
 * Moves a two-item highlight with the arrow keys: selection 1 shows up and 0 shows down.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public GameObject up;
    public GameObject down;
    public int selection = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Return) && selection == 1){
            
        }

        // Clamping runs before the arrow keys below change selection, so a -1 or 2 set this frame
        // is corrected on the next Update.
        if (selection <= -1){
            selection = 0;
        }

        if (selection == 2){
            selection = 1;
        }

        if (selection == 1){
            up.SetActive(true);
            down.SetActive(false);
        }

        if (selection == 0){
            up.SetActive(false);
            down.SetActive(true);
        }
        
        // GetKey is true on every frame a key is held, so selection steps once per frame while the
        // key is down.
        if(Input.GetKey(KeyCode.DownArrow)){
            selection -=1;
        }

        if(Input.GetKey(KeyCode.UpArrow)){
            selection +=1;
        }
    }
}
