/*
 * After the loading animation ends while no main-menu camera is active (-1), shows the promo
 * sprite and switches CameraSwitch to 1, only once thanks to switchPending.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour {
	
	public GameObject loading;
	private bool switchPending;
	
	// Use this for initialization
	void Start () {
		switchPending = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!loading.animation.isPlaying && switchPending && (GameUtils.getActiveMainMenuCamera() == -1)){
			switchPending = false;		
			GameObject.FindGameObjectWithTag("PromoSprite").SendMessage("ShowPromoApp");
			GameObject.Find("CameraSwitch").SendMessage("Switch", 1);
			print("Valla!!");
		}
	}
}
