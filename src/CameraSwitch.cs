/*
 * Enables the camera at one index of cameras and disables all others; Start reopens the main-menu
 * camera index stored in GameUtils when generalMenu loads, and camera 0 otherwise.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour
{
	public GameObject[] cameras;
	public string[] shortcuts;
	private int cameraIndex;
	public Transform obj;
	public bool changeAudioListener = true;
	
	// Use this for initialization
	void Start () 
	{
		// The stored index is -1 until set; MenuPause's BackMenu button stores 3, so returning to
		// generalMenu reopens camera 3.
		if(GameUtils.getActiveMainMenuCamera() > -1 && Application.loadedLevelName == "generalMenu")
		{
			SwitchCamera(GameUtils.getActiveMainMenuCamera());
		}
		else
		{
			SwitchCamera(0);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    public void Switch(int index)
    {
        SwitchCamera(index);
    }
	
	void SwitchCamera(int index)
	{
		for(int j = 0; j < cameras.Length; j++)
		{
			if(j != index)
			{
				cameras[j].camera.enabled = false;
			}
			else
			{
				cameras[j].camera.enabled = true;
			}
		}
	}
}
