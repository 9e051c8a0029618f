using UnityEngine;

public class TestRandom : MonoBehaviour {

	public Transform obj;
	private float min;

	// Use this for initialization
	void Start () {
		min = 0;
	}
	
	// Update is called once per frame
	void Update () {
		min++;
	}
}
