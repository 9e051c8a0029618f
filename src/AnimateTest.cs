using UnityEngine;

public class AnimateTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Moves local x five units right over five seconds, starting from the current position.
		AnimationCurve curva = AnimationCurve.Linear(0.0f,transform.position.x,5.0f,transform.position.x+5.0f);
		AnimationClip clip = new AnimationClip();
		clip.SetCurve("", typeof(Transform), "localPosition.x", curva);
		animation.AddClip(clip, "test");
		animation.Play("test");
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
