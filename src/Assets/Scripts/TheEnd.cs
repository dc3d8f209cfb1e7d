using UnityEngine;

public class TheEnd : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D coll)
    {
        // Reacts to an object tagged TheEnd, not Player.
        if (coll.tag == "TheEnd"){
            Application.LoadLevel("Finish");
        }
    }
}
