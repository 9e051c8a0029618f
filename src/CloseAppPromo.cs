using UnityEngine;

public class CloseAppPromo : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	private bool showPromo;

	/// <summary>
	/// Brings the promo in front of the active camera on the next frame, once the camera the sender
	/// switches to is on.
	/// </summary>
	void ShowPromoApp ()
	{
		showPromo = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (showPromo)
		{
			showPromo = false;
			Vector3 cameraPos = Camera.allCameras[0].transform.position;
			transform.position = new Vector3(cameraPos.x, cameraPos.y, -5.2F);
		}
		
		Ray ray = Camera.allCameras[0].ScreenPointToRay(Input.mousePosition); 
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) 
		{
			if(Input.GetMouseButtonDown(0))
			{
				// Clicking the close button moves the promo sprite off screen at (-50, -8, -5.2).
				if (hit.transform.name == "ClosePromo") 
				{
					print("Close");
					GameObject.FindGameObjectWithTag("PromoSprite").transform.position = 
						new Vector3(-50F, -8F, -5.2F);
				}
			}
		}
	}
}
