/*
 * Keeps this object's x in step with the container's x. It also turns a click on a level object
 * into a camera switch only when the pointer barely moved, so a drag does not launch. Update runs
 * the pending-launch check first, then records, by raycast, the x where a press started and the x
 * while the button stays held.
 */
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class SuperNivelsButtons : MonoBehaviour {
	public Transform container;
	private float originPosX;
	private float currentPosX;
	private float lastPosX;

	private string launchLevelName;
	private bool pressLevelButton;
	private float posInPressLevelButton;
	private float currentPosForLaunchLevel;
	private int count;


	// Use this for initialization
	void Start () {
		count = 0;
		pressLevelButton = false;
		originPosX = container.position.x;
	}
	
	/// <summary>
	/// The decision comes maxCount+1 frames after the press. With 15, count climbs 1..15 over the
	/// next 15 frames, and on the 16th the check runs. For example, a press at x 2.0 that is held
	/// at 2.3 gives 0.3 &lt; 0.4, which sends Switch 3. Held at 2.5 instead, nothing happens.
	/// </summary>
	private void processLaunchLevel(int maxCount, float distanceDiff) {
		if (pressLevelButton) {
			if (count < maxCount) {
				count++;
			} else {
				count = 0;
				pressLevelButton = false;
				if (Mathf.Abs(currentPosForLaunchLevel - posInPressLevelButton) < distanceDiff) {
					GameObject.Find("CameraSwitch").SendMessage("Switch", 3);
				}
			}
		}

	}
	// Update is called once per frame
	void Update () {
		processLaunchLevel (15, 0.4f);


		currentPosX = container.position.x;
		// Moves by the container's x change since the last frame; updating originPosX keeps the
		// next move to only the new delta.
		if (lastPosX != currentPosX) {
			transform.Translate (currentPosX - originPosX, 0, 0);
			lastPosX = currentPosX;
			originPosX = lastPosX;
		}

		Camera cam = Camera.allCameras[0];
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit)){
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "Back"){
				GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
				GameUtils.setPressBackButton(true);
				GameObject.Find("CameraSwitch").SendMessage("Switch", 1);
			}
			// This is also true on the press frame, so an unmoved tap compares equal positions.
			if (Input.GetMouseButton(0) && hit.transform.name == "FirstLevel") {
				currentPosForLaunchLevel = ray.origin.x;
			}
			// Of the three level objects, only this press plays the button sound, and all three
			// lead to the same Switch 3.
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "FirstLevel"){
				GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
				pressLevelButton = true;
				posInPressLevelButton = ray.origin.x;
			}

			if (Input.GetMouseButton(0) && hit.transform.name == "SecondLevel") {
				currentPosForLaunchLevel = ray.origin.x;
			}
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "SecondLevel"){
				pressLevelButton = true;
				posInPressLevelButton = ray.origin.x;
			}
			
			if (Input.GetMouseButton(0) && hit.transform.name == "ThirdLevel") {
				currentPosForLaunchLevel = ray.origin.x;
			}
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "ThirdLevel"){
				pressLevelButton = true;
				posInPressLevelButton = ray.origin.x;
			}
		}
	}
}
