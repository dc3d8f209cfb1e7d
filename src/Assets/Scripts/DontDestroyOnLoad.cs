using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Awake()
    {
        // Keeps this whole object across scene loads, including level restarts.
        DontDestroyOnLoad(this.transform.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
