/*
 * Opens the pause menu on Escape or the pause button and quits the app on a second press once the
 * menu is open. A press clones the menu and cover prefabs, picks a clip by the active camera, and
 * once the clip ends freezes time and arms nextEscape. MenuPause.ReanudeGame clears the pause
 * through setIsPause, and CarController stops new pauses through setTerminateLevel; both arrive by
 * SendMessage.
 */
using UnityEngine;

public class KeyListener : MonoBehaviour
{
	public GameObject menu;
	public GameObject tapa;
	public GameObject menuPosCamera0;
	public GameObject menuPosCamera1;
	private bool isMenuOpening;	
	public AnimationClip[] clips;
	private bool nextEscape;
	private GameObject onPauseMenuPref;
	private GameObject onPauseTapa;
	/// <summary>
	/// Static, so GetIsPause can be read without an instance and the value outlives this object.
	/// </summary>
	private static bool isPaused = false;
	private bool pressButtonPause;
	private bool isTerminateLevel;

    void setTerminateLevel(bool value){
		isTerminateLevel = value;
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	public void setIsPause (bool value)
	{
		isPaused = value;
	}
	
	public static bool GetIsPause ()
	{
		return isPaused;
	}
	
	public void setPressPauseButton(){
		pressButtonPause = true;
	}
	// Update is called once per frame
	void Update ()
	{
        if (isMenuOpening) {
            				
            onPauseTapa.transform.position = menuPosCamera0.transform.position;
            if (Camera.allCameras[0].name == "MainCamera")
            {
                onPauseMenuPref.transform.position = menuPosCamera0.transform.position;
            }
            else
            {
                onPauseMenuPref.transform.position = menuPosCamera1.transform.position;
            }
				// Time freezes only after the opening animation ends; before that, nextEscape
				// stays false so a press cannot quit yet.
				if (!onPauseMenuPref.animation.isPlaying) {
					isMenuOpening = false;
                    nextEscape = true;
					Time.timeScale = 0;
				}
			}
			
			// The button flag is consumed here, so each button press counts like one key press.
			if (Input.GetKeyDown (KeyCode.Escape) || pressButtonPause) {
                pressButtonPause = false;
                if (!isPaused)
                {
                    // After the level ends a press does nothing, and isPaused stays false.
                    if (!isTerminateLevel)
                    {
                        nextEscape = false;

                        onPauseMenuPref = (GameObject)GameObject.Instantiate(menu);
                        onPauseTapa = (GameObject)GameObject.Instantiate(tapa);

                        AnimationClip clip;
                        if (Camera.allCameras[0].name == "MainCamera")
                        {
                            clip = clips[1];
                        }
                        else
                        {
                            clip = clips[0];
                        }
                        onPauseMenuPref.animation.clip = clip;
                        onPauseMenuPref.animation.Play();
                        isMenuOpening = true;
                        isPaused = true;
                    }
				} else if (nextEscape) {
					nextEscape = false;
					Application.Quit();
				}
			}
	}
}
