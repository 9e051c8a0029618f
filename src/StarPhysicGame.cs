/*
 * When the player clicks this object, it checks GameUtils for readiness, moves itself out of the
 * way, shows camera 1, turns on gravity for obj, and raises two static events with true. Start
 * also selects camera 1 first.
 */
using UnityEngine;

public class StarPhysicGame : MonoBehaviour {

	
	/// <summary>
	/// SwitchCamera enables only the camera at the given index and disables the rest.
	/// </summary>
	public GameObject[] cameras;
	public string[] shortcuts;
	public bool changeAudioListener = true;

	public Transform obj;

	public delegate void HideObjectHandler(bool value);
	/// <summary>
	/// Being static, these events are shared by every instance of this class.
	/// </summary>
	public static event HideObjectHandler hideObjectEvent;
	
	public delegate void SetPhysicsHandler(bool value);
	public static event SetPhysicsHandler setPhysicsEvent;

	// Use this for initialization
	void Start () {
		SwitchCamera(1);
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		Camera currentCamera = Camera.allCameras[0];
		Ray ray = currentCamera.ScreenPointToRay(Input.mousePosition);

		RaycastHit hit;
		// A press on this object starts the drive.
		if (Physics.Raycast(ray, out hit)) {
			// The match is by name, so a hit on any object with the same name also starts the
			// drive.
			if(Input.GetMouseButtonDown(0) && hit.transform.name == this.transform.name) {
				Go();
			}
		}
	}

    void HideGridCollider()
    {
        Vector3 hidePosition = new Vector3(0, 100, 100);
        GameObject objectGrid = GameObject.Find("ObjectsGrid");
        objectGrid.transform.position = hidePosition;
    }

	void SwitchCamera(int index)
	{
		
		for(int i=0;i<cameras.Length;i++)
		{
			if(i != index)
			{
				// When this is true, each camera must carry an AudioListener, so that only one
				// listener stays enabled.
				if(changeAudioListener)
				cameras[i].GetComponent<AudioListener>().enabled = false;
				cameras[i].camera.enabled = false;
			}
			else
			{
				if(changeAudioListener)
				cameras[i].GetComponent<AudioListener>().enabled = true;
				cameras[i].camera.enabled = true;
			}
		}
		
	}
	
	public void Go()
	{
		if(GameUtils.isReadyToBeginGame())
		{
			// The object is moved to (100,0,0).
			this.transform.position = new Vector3(100,0,0);
			SwitchCamera(1);
			obj.transform.rigidbody.useGravity = true;
			
			PublishHideObjectEvent(true);
			PublishSetPhysicsEvent(true);
			
		}
	}

	private void PublishHideObjectEvent(bool value)
	{
		// Raising the event with no subscribers would throw, so it is skipped.
		if(hideObjectEvent != null)
		{
			hideObjectEvent(value);
		}
	}
	
	private void PublishSetPhysicsEvent(bool value)
	{
		if(setPhysicsEvent != null)
		{
			setPhysicsEvent(value);
		}
	}

}
