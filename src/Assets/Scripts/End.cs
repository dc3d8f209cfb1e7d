using UnityEngine;

public class End : MonoBehaviour
{
    public string Level;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A Player touching this trigger loads the scene named by Level, which must be in the build.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player"){
            Application.LoadLevel(Level);
        }
    }
}
