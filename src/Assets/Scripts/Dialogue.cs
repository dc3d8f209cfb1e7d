using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Dialogue : MonoBehaviour
{
    public bool play;
    public MovementScript player;
    public GameObject Sentence;
    public GameObject PLAYER;
    // Start is called before the first frame update
    void Start()
    {
        play = true;
        player.GetComponent<MovementScript>();
        StartCoroutine("dialogue");
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    /// <summary>
    /// Shows the sentence, then hides it after 2.5 seconds of scaled time. play only gates the
    /// first show.
    /// </summary>
    IEnumerator dialogue()
    {
        if (play)
        {
            Sentence.SetActive(true);
        }

        yield return new WaitForSeconds(2.5f);
            play = false;
            Sentence.SetActive(false);
        
    }
}
