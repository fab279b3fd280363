/*
 * Each frame, moves the camera part of the way toward a mount transform's position and rotation,
 * and widens the field of view by how far it moved since the previous frame. setPosition changes
 * the mount, and Buttons hides the main menu while in the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraControl : MonoBehaviour {

	public float speedFactor = 0.1f;
	private float velocity;
	private Vector3 lastPosition;
	public int zoomFactor = 1;

	public Transform currentMount;
	public Camera cameraComp;
	public Canvas mainMenu;
	private bool inShop;

	public void Buttons(int ID)
	{
		if (ID == 1) 
		{
			inShop = !inShop;
			if (inShop == true) 
			{
				mainMenu.enabled = false;
			}

			if (inShop == false) 
			{
				mainMenu.enabled = true;
			}
		}

	}


	// Use this for initialization
	void Start () {
		lastPosition = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// pozycja
		this.transform.position = Vector3.Lerp(this.transform.position, currentMount.position, speedFactor);

		// rotacja
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, currentMount.rotation, speedFactor);

		// speed calc
		velocity = Vector3.Magnitude(this.transform.position - lastPosition);
		// The distance moved this frame sets the zoom: a step of 0.5 units with zoomFactor 1 gives
		// a field of view of 60.5.
		cameraComp.fieldOfView = 60 + velocity * zoomFactor;
		lastPosition = this.transform.position;
	}

	public void setPosition (Transform newPosition) {
		currentMount = newPosition;
	}
}
