using UnityEngine;

public class PlayAnimation : MonoBehaviour {
		
	public AnimationClip clip;
	
	// Use this for initialization
	void Start () {
		print("ASAS");
		// The clip is assigned first so that Play() runs it instead of the default.
		gameObject.animation.clip = clip;
		gameObject.animation.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
