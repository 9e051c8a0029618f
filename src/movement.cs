/*
 * Moves the camera along x with a target and gives two background planes a parallax effect. Start
 * records the initial x of the camera and both planes. Update applies any vertical drift to the
 * planes and calls follow to move the camera. While following, it shifts each plane by a fraction
 * of the camera travel since following began.
 */
using UnityEngine;

public class movement : MonoBehaviour {

	public Transform objetive;
	public SpriteRenderer TercerPlano, SegundoPlano;
	public Transform[] Terrenos;
	public float initPos = 0f;

	public float scaleFactorForSprite;

	public float cameraInitPosX;
	public float segundoPlanoInitPosX;
	public float tercerPlanoInitPosX;

	public float cameraActualPosition;
	public float objetiveActualPosition;


	public float diffCamera;
	public float diffSegundoPlano;
	public float diffTercerPlano;

	private float diffCameraOff;

	public bool flag;

	private float deltaPosForPlanes;

	public float posCarToEndLevel;
	
	/// <summary>
	/// Returns the left edge: the pixel width divided by scaleFactorForSprite, halved and
	/// subtracted from x. Width 200 with a factor of 100 gives x - 1.
	/// </summary>
	private float getSpriteInitPos(SpriteRenderer sp) {
		return sp.transform.position.x - sp.sprite.rect.width / scaleFactorForSprite  / 2f;
	}
	
	private void SetDeltaPosForPlanes(float value) {
		deltaPosForPlanes = value;
	}

	// Use this for initialization
	void Start () {
		// -1 disables the vertical drift. Any larger value moves SegundoPlano by that amount each
		// frame and TercerPlano by twice that amount.
		deltaPosForPlanes = -1f;
		cameraInitPosX = camera.transform.position.x;
		segundoPlanoInitPosX = SegundoPlano.transform.position.x;
		tercerPlanoInitPosX = TercerPlano.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		if (deltaPosForPlanes > -1f) {
			SegundoPlano.transform.position = new Vector3(SegundoPlano.transform.position.x, SegundoPlano.transform.position.y + deltaPosForPlanes, SegundoPlano.transform.position.z);
			TercerPlano.transform.position = new Vector3(TercerPlano.transform.position.x, TercerPlano.transform.position.y + (deltaPosForPlanes * 2), TercerPlano.transform.position.z);
		}


		follow ();
		diffCamera = camera.transform.position.x - (cameraInitPosX - 0.5f);
		
		// Latches the camera offset while not following. When following starts, the planes begin
		// from their initial x without a jump.
		if (!flag)
			diffCameraOff = diffCamera;
		
		if (flag) {
			translateSegundoPlano(SegundoPlano);
			translateTercerPlano(TercerPlano);
		}
	}

	private void translateTercerPlano (SpriteRenderer sp)
	{

			// Dividing by 1.02 makes this plane trail the camera slightly: 10.2 units of camera
			// travel moves it 10. SegundoPlano's divisor of 1.05 moves it about 9.71.
			sp.transform.position = new Vector3(tercerPlanoInitPosX + ((diffCamera - diffCameraOff) / 1.02f), sp.transform.position.y, sp.transform.position.z);


	}

	private void translateSegundoPlano (SpriteRenderer sp)
	{

			sp.transform.position = new Vector3(segundoPlanoInitPosX + ((diffCamera - diffCameraOff) / 1.05f), sp.transform.position.y, sp.transform.position.z);
		}

	private void follow() {
		Vector3 posObjetive = objetive.transform.position;
		Vector3 posCamera = camera.transform.position;

		cameraActualPosition = posCamera.x;
		objetiveActualPosition = posObjetive.x;

		// Following starts once the camera is less than 0.05 ahead of the target or behind it.
		// Later checks in the same frame can cancel it.
		if (posCamera.x - posObjetive.x < 0.05f) {
			flag = true;
		}
		
		// Clamps the camera's x from below and stops following for this frame.
		if (posCamera.x < 4.57905f) {
			camera.transform.position = new Vector3(4.57905f, camera.transform.position.y, camera.transform.position.z);
			flag = false;
		}
		
		// Past posCarToEndLevel the flag is cleared, so the camera stops moving even if the target
		// keeps going.
		if(posCamera.x > posCarToEndLevel){
			flag = false;
		}
		
		if (flag)
			camera.transform.position = new Vector3(posObjetive.x, camera.transform.position.y, camera.transform.position.z);
	}
}
