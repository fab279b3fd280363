/*
 * Removes its own game object when Knock is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Knockdown : MonoBehaviour {
	public Boat boat;

    public void Knock()
    {
			Destroy (this.gameObject);
			
    }
}
