/*
 * Moves this object 100 units along x on each StarPhysicGame.hideObjectEvent while enabled,
 * ignoring the bool argument.
 */
using UnityEngine;

public class HideDelegate : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnEnable() {
		StarPhysicGame.hideObjectEvent += SetHide;
	}
	
	void OnDisable() {
		StarPhysicGame.hideObjectEvent -= SetHide;
	}
	
	void SetHide (bool value) {
		transform.position = new Vector3(transform.position.x + 100, transform.position.y, transform.position.z); 
	
	}
	
	void Update ()
	{
	
	}
}
