using UnityEngine;

public class ObdeRo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Camera camera = Camera.allCameras[0];
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit)){
			// Fires once per press, and only when the pointer ray hits the object named
			// LogoObdeRo.
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "LogoObdeRo")
     			Application.OpenURL("http://obdero.com");
		}
	}
}
