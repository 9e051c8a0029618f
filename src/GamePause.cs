using UnityEngine;

/// <summary>
/// Only flips its own flag; nothing else here reads it.
/// </summary>
public class GamePause : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	private bool isPaused;
	public void setPause ()
	{
		if (!isPaused) {
			isPaused = true;			
		} else {
			isPaused = false;
		}
	}
}
