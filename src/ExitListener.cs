using UnityEngine;

public class ExitListener : MonoBehaviour
{
	public Transform menu;
	private bool isPaused;
	private bool isMenuOpening;
	private Vector3 initPosMenu;
	private Vector3 newPosMenu;
	// Use this for initialization
	void Start ()
	{
		initPosMenu = menu.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Freezes time only once the menu animation has ended, so the animation can finish first.
		if (isMenuOpening && !menu.animation.isPlaying ) {
			isMenuOpening = false;
			Time.timeScale = 0;
		}
		// Each press toggles the pause once, however long the key is held.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!isPaused) {
				print("1");
				Time.timeScale = 0;
				isPaused = true;			
			} else {
				print("2");
				Time.timeScale = 1;
				isPaused = false;
			}
		}
	}
}
