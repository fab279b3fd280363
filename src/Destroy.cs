using UnityEngine;

public class Destroy : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 5f); 
    }

}
