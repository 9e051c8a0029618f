/*
 * Floating effect that rises at 2 units per second, grows 0.01 per frame and fades its child
 * sprites, then is destroyed after one second.
 */
using UnityEngine;

public class Point : MonoBehaviour {
	
	float countTime = 0; 
	float transparencyCount = 1.4f;
	
	// Use this for initialization
	void Start () {
		rigidbody.velocity=new Vector3(0, 2, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
		countTime += Time.deltaTime;
		// Alpha starts at 1.4 and drops with elapsed time, so it is about 0.4 when the object is
		// destroyed.
		transparencyCount -= Time.deltaTime;
		
		if(countTime>1){
			Destroy(gameObject);
		}
		
		SpriteRenderer[] childRenderers = gameObject.GetComponentsInChildren<SpriteRenderer>();
		foreach(SpriteRenderer child in childRenderers){
			child.renderer.material.color = new Color(gameObject.renderer.material.color.r, gameObject.renderer.material.color.g, gameObject.renderer.material.color.b, transparencyCount);
		}

		transform.localScale = new Vector3(transform.localScale.x+0.01f,transform.localScale.y+0.01f,0);
	}
}
