using UnityEngine;

public class force : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Vector3 force = new Vector3(10, 0, 0);
        Vector3 position = new Vector3(10, 0, 0);
        gameObject.GetComponent<Rigidbody>().AddForceAtPosition(force,position);
    }
}
