/*
 * Handles the main menu's Play and Exit buttons. Each frame it resets this object's scale. A click
 * whose ray hits Play or Exit plays the button sound through Sonidos and enlarges the hit button.
 */
using UnityEngine;

public class MainMenuButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Because this runs every frame, a press enlargement on this same object lasts only one
		// frame.
		transform.localScale = new Vector3(0.7084398f, 0.7084414f, transform.localScale.z);
		
		Camera camera = Camera.allCameras[0];
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit)){
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "Play")
			{
				GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
				hit.transform.localScale = new Vector3(hit.transform.localScale.x + 0.08f, hit.transform.localScale.y + 0.08f, hit.transform.localScale.z);
				// After the Play click, Switch with 2 is sent to CameraSwitch; the Exit click
				// quits instead.
				GameObject.Find("CameraSwitch").SendMessage("Switch", 2);
			}
			
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "Exit")
			{
				GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
				hit.transform.localScale = new Vector3(hit.transform.localScale.x + 0.08f, hit.transform.localScale.y + 0.08f, hit.transform.localScale.z);
				Application.Quit();
			}
		}
	}
}
