/*
 * Counts down once per second on screen and adds five seconds for each Timer-tagged pickup
 * touched. When the count reaches zero, it marks the player dead through Death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Death death;
    public Text timeLeft;
    public int time;
    // Start is called before the first frame update
    void Start()
    {
        death.GetComponent<Death>();
        StartCoroutine("Countdown");
    }

    // Update is called once per frame
    void Update()
    {
        if (time <= 0)
        {
            death.alive = false;
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Timer")){
            time += 5;
            other.gameObject.SetActive(false);
        }  
    }

    IEnumerator Countdown()
    {
        // Starting at 3, the display shows 2, 1, 0; Death then sets timeScale to 0, which stalls
        // this wait.
        while (time >= 0)
        {
            time --;
            timeLeft.text = "Time Left: " + time;
            yield return new WaitForSeconds(1);
        }
    }
}
