using UnityEngine;

public class ExitGame : MonoBehaviour
{
	public SpriteRenderer spritePress;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Camera camera = Camera.allCameras[0];
		
		Ray ray = camera.ScreenPointToRay(Input.mousePosition); 
		
		RaycastHit hit;
        // A held button over the exit sprite swaps it for its pressed sprite and then quits.
        if (Physics.Raycast(ray, out hit) && hit.transform.name == "ExitNoPress" && Input.GetMouseButton(0)) 
        {
			renderer.enabled = false;
			spritePress.renderer.enabled = true;
			Application.Quit();
		}
	}
}
