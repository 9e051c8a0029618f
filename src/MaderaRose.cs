using UnityEngine;

public class MaderaRose : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Asks the object tagged Sonidos for PlayMadera whenever CarBody collides.
	/// </summary>
	void OnCollisionEnter(Collision collision) { 
		if(collision.transform.name == "CarBody"){
			GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayMadera");
		}
	}
}
