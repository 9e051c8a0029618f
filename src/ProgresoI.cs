using UnityEngine;

public class ProgresoI : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Plays PlayProgreso once, when this object starts.
		GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayProgreso");
	}    
	
	// Update is called once per frame
	void Update () {
	
	}
}
