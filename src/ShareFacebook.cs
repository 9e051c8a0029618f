using UnityEngine;

/// <summary>
/// Opens the share page in the browser when the "Compartir" object is tapped.
/// </summary>
public class ShareFacebook : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		Camera currentCamera = Camera.allCameras[0];
		Ray ray = currentCamera.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) {
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "Compartir") {
				print("Compartir");
				Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=http://obdero.example");
			}
		}
	}
}
