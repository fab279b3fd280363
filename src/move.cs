using UnityEngine;

public class move : MonoBehaviour {
	public GameObject Gracz;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Follows Gracz along z only. x and y stay fixed at zero.
		this.transform.position = new Vector3( 0, 0, Gracz.transform.position.z);
	}
}
