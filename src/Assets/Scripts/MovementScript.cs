/*
 * Drives the player from keyboard input each frame. A and D push sideways and set the facing
 * flags, W jumps while grounded, and S pushes down. Holding LeftShift spends a boost meter on
 * upward force, and releasing it refills the meter, which is copied to a slider. Ground triggers
 * keep grounded current, and grounded together with the facing flags picks which of four sprite
 * objects is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 

public class MovementScript : MonoBehaviour
{
    public Slider boostSlider;
    public float speed;
    public float jumpPower;
    public Rigidbody2D rb2d;
    public bool grounded;
    public float boostAmount;
    public float boostPower;
    public bool alive;
    public bool D;
    public bool DR;
    public GameObject Default;
    public GameObject DefaultReverse;
    public GameObject Jump;
    public GameObject JumpReverse;
    // Start is called before the first frame update
    void Start()
    {
        alive = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.R)){
            Application.LoadLevel(Application.loadedLevel);
        }

        // These blocks read D and DR before the keys below update them, so the sprite lags input
        // by one frame; while neither flag is set, none of the four objects changes.
        if (D && grounded){
            Default.SetActive(true);
            DefaultReverse.SetActive(false);
            Jump.SetActive(false);
            JumpReverse.SetActive(false);
        }

        if (DR && grounded){
            DefaultReverse.SetActive(true);
            Default.SetActive(false);
            Jump.SetActive(false);
            JumpReverse.SetActive(false);
        }

        if (D && !grounded){
            DefaultReverse.SetActive(false);
            Default.SetActive(false);
            Jump.SetActive(true);
            JumpReverse.SetActive(false);
        }
        
        if (DR && !grounded){
            DefaultReverse.SetActive(false);
            Default.SetActive(false);
            Jump.SetActive(false);
            JumpReverse.SetActive(true);
        }
        boostSlider.value = boostAmount;
        if(Input.GetKey(KeyCode.A)) {
            rb2d.AddForce(Vector2.left * speed * 50);
            DR = true;
            D = false;
        }


        if(Input.GetKey(KeyCode.D)){
            rb2d.AddForce(Vector2.right * speed * 50);
            D = true;
            DR = false;
        }

        if(Input.GetKey(KeyCode.W) && grounded == true){
            rb2d.AddForce(Vector2.up * jumpPower);
        }
        if(Input.GetKey(KeyCode.LeftShift)){
            // StartCoroutine runs the coroutine body up to its first yield at once, so each frame
            // applies exactly one boost step or one recovery step.
            StartCoroutine("Boost");
        } else  {
            StartCoroutine("recoverBoost");
        }
        
            if(Input.GetKey(KeyCode.S)){
                rb2d.AddForce(Vector2.down * speed * 10);
        }
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            grounded = true;
        }
    }
    /// <summary>
    /// Stay sets grounded again after an Exit from one ground collider while another is still
    /// overlapped.
    /// </summary>
    public void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            grounded = true;
        }
    }
    public void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            grounded = false;
        }
    }

    IEnumerator Boost()
    {
        {
            // The check comes before the change, so the meter can end just past its bounds, e.g.
            // 0.05 drains to -0.05, and recovery can push it slightly above 5.
            if (boostAmount >= 0)
            {
                rb2d.AddForce(Vector2.up * boostPower);
                boostAmount -=0.1f;
            }
        }
       yield return new WaitForSeconds(0.001f);
    }


    IEnumerator recoverBoost()
    {
        {
            if (boostAmount <= 5)
            {
                boostAmount += 0.1f;
            }
        }
       yield return new WaitForSeconds(0.01f);
    }

}
