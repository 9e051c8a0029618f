using UnityEngine;

public class CloseAppPromo : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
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
