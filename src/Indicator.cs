using UnityEngine;

public class Indicator : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	} 
	
	// Update is called once per frame
	void Update () {
		// Removes itself as soon as any object counts as positioned, checked every frame.
		if(GameUtils.getObjectsPositionedCount() > 0){
			Destroy (gameObject);
		}
	}
}
