using UnityEngine;

public class TestRandom : MonoBehaviour {

	public Transform obj;
	private float frameCount;

	// Use this for initialization
	void Start () {
		frameCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		frameCount++;
	}
}
