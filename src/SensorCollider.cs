/*
 * Keeps this object's y and z and moves its x onto whatever trigger it touches.
 */
using UnityEngine;

public class SensorCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider other) {
		// While touching the TopeLeft or TopeRight stop, x is taken from the objects named Primero
		// or Tercero instead.
		if(other.transform.name == "TopeLeft") {
			this.transform.position = new Vector3(GameObject.Find("Primero").transform.position.x, this.transform.position.y, this.transform.position.z);
		} else if(other.transform.name == "TopeRight") {
			this.transform.position = new Vector3(GameObject.Find("Tercero").transform.position.x, this.transform.position.y, this.transform.position.z);
		} else {
			this.transform.position = new Vector3(other.transform.position.x, this.transform.position.y, this.transform.position.z);
		}
	}	

	void OnTriggerEnter(Collider other) {
		// Entering ignores the two stops, so their redirect happens on the next stay.
		if(other.transform.name != "TopeLeft" && other.transform.name != "TopeRight") {
			this.transform.position = new Vector3(other.transform.position.x, this.transform.position.y, this.transform.position.z);
		}
	}
}
