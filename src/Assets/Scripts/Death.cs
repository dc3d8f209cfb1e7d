/*
 * Freezes the level when the player dies. A Spike trigger or another script clears alive, and each
 * Update then calls death, which stops time, pins the body and shows the restart object.
 */
using UnityEngine;

public class Death : MonoBehaviour
{
    public MovementScript player;
    public Rigidbody2D rb2d;
    public bool alive;
    public GameObject restart;
    // Start is called before the first frame update
    void Start()
    {
        // Start undoes what death sets, since Time.timeScale is global and keeps its value across
        // scene loads.
        Time.timeScale = 1;
        rb2d.isKinematic = false;
        player.speed = 10.0f;
        restart.SetActive(false);
        player.GetComponent<MovementScript>();
        alive = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!alive)
        {
            death();
        }
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Spike"){
            alive = false;
        }
    }
    public void death()
    {
        Time.timeScale = 0;
        rb2d.isKinematic = true;
        player.speed = 0.0f;
        restart.SetActive(true);
    }
}
