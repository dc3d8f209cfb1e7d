/*
 * Title menu with two entries chosen by the arrow keys: selection 1 is start (up object) and 0 is
 * quit (down object). Pressing Space runs a coroutine that sets the animator's Play parameter to
 * 1, waits, then either quits the application or loads the Story scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 using UnityEngine.SceneManagement;

public class QuitGame : MonoBehaviour
{
    public GameObject up;
    public GameObject down;
    public Animator anim;
    public bool quit;
    public int selection = 1;
    // Start is called before the first frame update
    void Start()
    {
        quit = false;
        StopCoroutine("coroutine");
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame Space is held, so each such frame starts another copy of
        // the coroutine.
        if(Input.GetKey(KeyCode.Space) && selection == 1){
            Debug.Log("start");
            quit = false;
            StartCoroutine("coroutine");
            up.SetActive(false);
        } else
        if(Input.GetKey(KeyCode.Space) && selection == 0){
            quit = true;
            StartCoroutine("coroutine");
            down.SetActive(false);
        }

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
        
        if(Input.GetKey(KeyCode.DownArrow)){
            selection -=1;
        }

        if(Input.GetKey(KeyCode.UpArrow)){
            selection +=1;
        }
    }
    IEnumerator coroutine()
    {
        anim.SetInteger("Play", 1);
        Debug.Log("Animace");
        // This wait counts scaled time, so it would not finish while Time.timeScale is 0.
        yield return new WaitForSeconds(0.6f);
        if(quit){
            Application.Quit();
        } else {
            Application.LoadLevel("Story");
        }
    }
}
