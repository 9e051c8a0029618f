using UnityEngine;

public class Puff : MonoBehaviour {
	
	float countTime = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		countTime += Time.deltaTime;
		// Each frame adds a tenth of the elapsed time, so growth and rise accelerate until removal
		// after 0.3 seconds.
		transform.localScale=new Vector3(transform.localScale.x+countTime/10, transform.localScale.y+countTime/10, transform.localScale.z);
		transform.position=new Vector3(transform.position.x, transform.position.y+countTime/10, transform.position.z);
		if(countTime>0.3f){
			Destroy(gameObject);
		}
	}
}
