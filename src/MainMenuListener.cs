using UnityEngine;

public class MainMenuListener : MonoBehaviour {
	
	public GameObject loading;
	private bool ok;
	
	// Use this for initialization
	void Start () {
		ok = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Runs once, after loading ends while the active menu camera is -1.
		if(!loading.animation.isPlaying && ok && (GameUtils.getActiveMainMenuCamera() == -1)){
			ok = false;		
			GameObject.FindGameObjectWithTag("PromoSprite").SendMessage("ShowPromoApp");
			GameObject.Find("CameraSwitch").SendMessage("Switch", 1);
			print("Valla!!");
		}
	}
}
