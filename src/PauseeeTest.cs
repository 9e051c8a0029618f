/*
 * Hides this renderer while paused. A click on the object named Pause plays a sound, sometimes
 * asks the Admob object for an interstitial, and messages KeyListener.
 */
using UnityEngine;

public class PauseeeTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Camera currentCamera = Camera.allCameras[0];
		Ray ray = currentCamera.ScreenPointToRay(Input.mousePosition);

		if (!KeyListener.GetIsPause())
			this.renderer.enabled = true;
		else
			this.renderer.enabled = false;

		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) {
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "Pause") {
				GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
				// The integer Range excludes its maximum, so it returns 1 or 2 and the
				// interstitial is requested on about half of the clicks.
				if (Random.Range(1,3) == 2)
					GameObject.FindGameObjectWithTag("Admob").SendMessage("ShowInterstitial");

				GameObject.Find("KeyListener").SendMessage("setPressPauseButton");
			}
		}

	}
}
