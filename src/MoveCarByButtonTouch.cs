/*
 * Turns presses on the CtrlLeft and CtrlRight objects into acceleration values published on the
 * static moveCarEvent, which CarController stores as accel.
 */
using UnityEngine;
		
public class MoveCarByButtonTouch : MonoBehaviour
{
	public delegate void MoveCarHandler(float value);
	public static event MoveCarHandler moveCarEvent;
	private float valueAccelBack=1;
	private float valueAccelFront=0;
	public float posCarToEndLevel;
	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		Camera camera = Camera.allCameras[0]; 
		
		if (camera.transform.position.x > posCarToEndLevel) {
			//length down on controls when the car is at the end of the level	
			renderer.enabled = false;
			GameObject.Find("Pause").renderer.enabled = false;
		}
		// Zero is published first each frame, so the last value sent wins and releasing the
		// controls stops the truck's torque.
		PublishMoveCarEvent (0.0f);
		
		Ray ray = camera.ScreenPointToRay(Input.mousePosition); 
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) 
        {
            Move(hit.transform.name);
		}
	}
	
	public void Move(string controlName) {
		
		// When the truck moves forward faster than 1, left sends -0.7 at once; otherwise the
		// reverse value ramps by 1/1.5 per second until it passes -0.4, taking about 0.6 s from 0.
		if (controlName == "CtrlLeft" && Input.GetMouseButton(0)) {
			if (GameObject.Find("CarBody").rigidbody.velocity.x > 1) {
				PublishMoveCarEvent (-0.7f);
			}else{
				if (valueAccelBack > -0.4f) {
					valueAccelBack = valueAccelBack - Time.deltaTime/1.5f;
				}
				PublishMoveCarEvent (valueAccelBack);
			}
		} else {
			valueAccelBack = 0;
		}
		
		if (controlName == "CtrlRight" && Input.GetMouseButton(0)) {
			if (GameObject.Find("CarBody").rigidbody.velocity.x < -1) {
				PublishMoveCarEvent (0.7f);
			}else{
				if (valueAccelFront < 0.4f) {
					valueAccelFront = valueAccelFront + Time.deltaTime/1.5f;
				}
				PublishMoveCarEvent (valueAccelFront);
			}
		} else {
			valueAccelFront = 0;
		}
		
	}
	
	private void PublishMoveCarEvent (float value) {
		if (moveCarEvent != null) {
			moveCarEvent (value);
		}
	}
}
