/*
 * While the mouse is held over PlayNoPress, swaps this renderer for spritePress and loads the
 * FirstLevel scene.
 */
using UnityEngine;

public class PlayPress : MonoBehaviour {

	public SpriteRenderer spritePress;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Camera currentCamera = Camera.allCameras[0];
		Ray ray = currentCamera.ScreenPointToRay(Input.mousePosition);

		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) {
			if(hit.transform.name == "PlayNoPress") {
				// GetMouseButton is true on every held frame, not only on the frame the button
				// goes down.
				if (Input.GetMouseButton(0)) {
					this.renderer.enabled = false;
					
					spritePress.renderer.enabled = true;

					Application.LoadLevel("FirstLevel");
				}
			}
		}
		
	}
}
