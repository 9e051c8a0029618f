/*
 * Each frame, once the LoadingCarrito animation stops, marks the game started and keeps that
 * animation stopped; Escape then sends Switch with 1 to CameraSwitch.
 */
using UnityEngine;

public class KeyListenerMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!GameObject.Find("LoadingCarrito").animation.isPlaying){
			GameUtils.setAlreadyStartedGame(true);
		}
		
		if(GameUtils.getAlreadyStartedGame()){
			GameObject.Find("LoadingCarrito").animation.Stop();
		}
		
		if(Input.GetKey(KeyCode.Escape) && !GameObject.Find("LoadingCarrito").animation.isPlaying){
			GameObject.Find("CameraSwitch").SendMessage("Switch", 1);
		}
	}
}
