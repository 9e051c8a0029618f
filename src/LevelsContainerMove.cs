/*
 * Lets the player drag the level container sideways with the mouse. A press on the container or
 * one of its three level objects starts a drag. Each frame, the change in the pointer ray's x is
 * applied as a translation, the sensor follows the container's x, and time is paused until
 * release.
 */
using UnityEngine;

public class LevelsContainerMove : MonoBehaviour {
		
	private Transform[] transformChildren;
	public Transform sensor;
	private float initPressMousePos;
	private float lastMousePos;
	private float mousePos;
	private float mouseDeltaPosition;
	private bool mousePress; 

	/// <summary>
	/// Returns the first transform named childrenName under the hit object, including hit.transform
	/// itself, or null when none matches.
	/// </summary>
	private Transform getChildren(RaycastHit hit, string childrenName){
		transformChildren = hit.transform.GetComponentsInChildren<Transform>();
		foreach(Transform children in transformChildren){
			if(children.name == childrenName){
			return children;
			}
		}
		return null;
	}
	
	// Use this for initialization
	void Start () {
		print("");
		mousePress = false;
	}
	
	void OnTriggerEnter(Collider other) {
 	 	if(other.transform.name == "Tope")
 			print (other.name);
	}

  	void OnTriggerExit(Collider other) {
    	if(other.transform.name == "Tope"){
		}
	}
	 
	// Update is called once per frame
	void Update (){ 
		// Release ends the drag and resumes time even when the pointer is over no collider.
		if (Input.GetMouseButtonUp(0)){  
			mousePress=false;
			Time.timeScale=1;
		} 

		Camera camera = Camera.allCameras[0];
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit; 
		if(Physics.Raycast(ray,out hit)){
		// Dragging works only while the container's x is strictly between -1.7 and 10; a step that
		// would leave that range is taken back, so the container never gets stuck outside it.
		if(transform.position.x<10)
		if(transform.position.x>-1.7f){
			
			if (Input.GetMouseButtonDown(0)){	
				if (hit.transform.name=="LevelsContainer"||hit.transform.name=="FirstLevel"||hit.transform.name=="SecondLevel"||hit.transform.name=="ThirdLevel") {
					mousePress=true;
					initPressMousePos=ray.origin.x;
				}	
			}
		
			if(mousePress){ 
				// Both branches do the same thing. The delta is the x moved since the last frame,
				// so 3.2 after 3.0 gives 0.2, and the anchor then moves to the current x.
				if(lastMousePos!=ray.origin.x){
					if(ray.origin.x > initPressMousePos){ 
						mouseDeltaPosition=ray.origin.x-initPressMousePos;
						lastMousePos=ray.origin.x; 
						initPressMousePos=lastMousePos;
					}else{
						mouseDeltaPosition=ray.origin.x-initPressMousePos;
						lastMousePos=ray.origin.x;
						initPressMousePos=lastMousePos;
					}
					transform.Translate(mouseDeltaPosition,0,0);
					if (transform.position.x >= 10 || transform.position.x <= -1.7f)
						transform.Translate(-mouseDeltaPosition,0,0);
					sensor.position=new Vector3(transform.position.x,sensor.position.y,sensor.position.z);
					Time.timeScale=0;
				}
			}
		}
		}
	}
}
