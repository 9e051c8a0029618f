/*
 * Drives a truck through wheel colliders and runs its end-of-level crane sequence. Acceleration
 * arrives through MoveCarByButtonTouch.moveCarEvent into accel, FixedUpdate turns it into
 * back-wheel torque while carControl is true, and UpdateWheels moves the wheel meshes to match the
 * colliders. Update clears carControl either when the truck passes posCarToEndLevel or when no
 * freight is left (failedGame), then lowers the crane onto the truck, lifts it, and finally shows
 * the results or the failed menu. The flags carControl, craneReachedCar, failedGame, finalLevel
 * and showIntersticial order these phases and are not reset after Start.
 */
using System;
using UnityEngine;

public class CarController : MonoBehaviour {
	
	public WheelCollider[] WColForward;
	public WheelCollider[] WColBack;
	public Transform[] wheelsF;
	public Transform[] wheelsB;
	
	public float maxSteer = 30; //maximum steer angle the wheel can have
	
	public float maxAccel = 25;
	
	public float maxBrake = 50;
	
	public float wheelOffset = 0.4F;
	public float wheelRadius = 0.51F;
	
	public class WheelData {
		public Transform wheelTransform;
		public WheelCollider col;
		public Vector3 wheelStartPos;
		public float rotation;
		public Vector3 startLocalRotation;
	}
	
	protected WheelData[] wheels;
	
	public float accel = 0; //accel is a value between -1 and 1 when going back and forward
	public float steer = 0; //steer is a value between -1 and 1 when turning
	public bool si = false;
	public float brake = 0;
	public float rpm = 0;
	public Transform grua;
	public Transform correderaGrua;
	public Transform soga;
	bool craneReachedCar;
	
	// Use this for initialization
	void Start () {
		failedGame = false;
		
		craneReachedCar = false;
		
		// Front wheels fill the first slots and back wheels follow at offset WColForward.Length;
		// wheelsF and wheelsB need at least as many entries as their collider arrays.
		wheels = new WheelData[WColForward.Length + WColBack.Length];
		for (int i = 0; i < WColForward.Length; i++)
		{
			wheels[i] = SetupWheels(wheelsF[i], WColForward[i]);			
		}	
		
		for (int i = 0; i < WColBack.Length; i++)
		{
			wheels[i + WColForward.Length] = SetupWheels(wheelsB[i], WColBack[i]);			
		}
	}
	
	/// <summary>
	/// wheelStartPos is the local position UpdateWheels restores whenever the collider has no
	/// ground hit.
	/// </summary>
	WheelData SetupWheels(Transform wheel, WheelCollider col) {
			WheelData retVal = new WheelData();
			retVal.wheelTransform = wheel;
			retVal.col = col;
			retVal.wheelStartPos = wheel.transform.localPosition;
			retVal.startLocalRotation.x = wheel.localRotation.x;
			retVal.startLocalRotation.y = wheel.localRotation.y;
			retVal.startLocalRotation.z = wheel.localRotation.z;
			
			return retVal;
	}
	/// <summary>
	/// Once the truck touches GruaPiece, Update pins its y to 1.85 below the crane every frame, and
	/// the flag is never cleared.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if (collision.transform.name == "GruaPiece") {
			colliderGruaCar = true;
			print("GruaPiece");
		}
	}
	
	public float orthographicSize = 2.433523f;
	public float orthographicSizeTo = 3.451136f;
	public float orthographicPosY = 2.472779f;
	bool isCameraZoom = false;
	bool finalLevel = false;
	GameObject FailedLevelMenu;
	bool showFinalLevelMenu = false;
	Vector3 collapsedForwardPos;
	Vector3 collapsedBackPos;
	float countTime = 0;
	Vector3 actualCarPos;
	bool failedGame = false;
	/// <summary>
	/// Runs once on a successful lift: plays the arrival sound, then, if no ad was shown yet, shows
	/// one with chance 1 in 3, since the integer Random.Range(1,4) returns 1, 2 or 3. Each freight
	/// object is then asked to report its points.
	/// </summary>
	void GameResults() {
		
		GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayLlegadaBienNivel");
		
		if (!showIntersticial) {
			showIntersticial = true;
			if (UnityEngine.Random.Range(1,4) == 2) {
				GameObject.FindGameObjectWithTag("Admob").SendMessage("ShowInterstitial");
			}
		}
		
		GameObject[] objetos = GameObject.FindGameObjectsWithTag("ObjectsFreight");
		foreach (GameObject objeto in objetos){
			objeto.SendMessage("InformPoints");
		}		
	}
	
	/// <summary>
	/// Subscribing only while enabled keeps the static event from calling a disabled controller.
	/// </summary>
	void OnEnable() {
		MoveCarByButtonTouch.moveCarEvent += UpdateAccel;
	}
	
	void OnDisable() {
		MoveCarByButtonTouch.moveCarEvent -= UpdateAccel;
	}
	
	void UpdateAccel(float value) {
		accel = value;
	}
	
	/// <summary>
	/// Acts only when the first entry of Camera.allCameras has the given name. After control ends,
	/// isCameraZoom grows the orthographic size and camera height together; before that, each frame
	/// resets both to the field start values.
	/// </summary>
	void CameraZoom(string cameraName) {
			
		Camera[] cameras = Camera.allCameras;
		GameObject.Find("MainCamera").SendMessage("SetDeltaPosForPlanes", -1);
			if (cameras[0].name == cameraName) {
				
				if (isCameraZoom)
				{					
					if (cameras[0].orthographicSize < orthographicSizeTo) {
						// At 60 fps addZoom is 0.025, so going from 2.433523 to 3.451136 takes
						// about 41 frames; the last step may pass the target slightly.
						float addZoom = 1.5f * Time.deltaTime;
						orthographicSize = orthographicSize + addZoom;
						orthographicPosY = orthographicPosY + addZoom;

                        GameObject.Find("MainCamera").SendMessage("SetDeltaPosForPlanes", addZoom);

						cameras[0].orthographicSize = orthographicSize;
						cameras[0].transform.position = 
						new Vector3 (cameras[0].transform.position.x, orthographicPosY, 
						cameras[0].transform.position.z);
					}
				}
				else
				{					
					orthographicSize = 2.433523f;
					orthographicPosY = 2.472779f;
					cameras[0].orthographicSize = orthographicSize;
					cameras[0].transform.position = 
					new Vector3 (cameras[0].transform.position.x, orthographicPosY, 
					cameras[0].transform.position.z);
				}
			}
	}
	
	/// <summary>
	/// When no freight object is left, the level is failed; this runs every frame, so the failure
	/// setup, which keeps the truck stopped, repeats while freight stays empty.
	/// </summary>
	void  VerifyCollapsedCar() {
		
			if (GameObject.FindGameObjectsWithTag("ObjectsFreight").Length > 0) {
			}else{
				FailedGameFinalModule();
			}
		
	}
	
	void FailedGameFinalModule(){
		
		failedGame = true;
		// Only x and y are zeroed, so the truck and cargo stop; the crane is placed 2.5 units ahead
		// of the truck once, when the failure ends the drive.
		rigidbody.velocity = new Vector3(0, 0, rigidbody.velocity.z);
		GameObject[] objetos = GameObject.FindGameObjectsWithTag("ObjectsFreight");
		foreach (GameObject objeto in objetos){
			objeto.rigidbody.velocity = new Vector3(0,0, objeto.rigidbody.velocity.z);
		}
		// FailedLevelMenu is looked up only here; Update shows it once showFinalLevelMenu is set,
		// but on success finalLevel is already true by then, so the menu only appears after a
		// failure.
		FailedLevelMenu = GameObject.Find("FailedLevelMenu");
		GameObject Crane = GameObject.Find("GruaBarra");
		if (carControl)
			Crane.transform.position = 
				new Vector3 (transform.position.x + 2.5f, Crane.transform.position.y, 
					Crane.transform.position.z);
		isCameraZoom = true;
		carControl = false;
	}
	
	public float posCarToEndLevel;
	bool showIntersticial = false;
	//Se inicia el recorrido del player
	bool carControl = true;
	bool canMoveForward = true;
	bool canMoveBack = true;
	bool colliderGruaCar = false;
	bool flagCollapsedCar = true;

    public ParticleSystem emiterBack;
    public ParticleSystem emiterFront;

	/// <summary>
	/// The failure check and the end-of-level check both run before the carControl == false block,
	/// so that block starts on the same frame control is lost.
	/// </summary>
	void Update () {
		if (colliderGruaCar) {
			transform.position = new Vector3 (transform.position.x, grua.transform.position.y - 1.85f, 
				transform.position.z);
		}
		if (showFinalLevelMenu && !finalLevel) {
			FailedLevelMenu.transform.position = new Vector3(Camera.allCameras[0].transform.position.x, Camera.allCameras[0].transform.position.y, FailedLevelMenu.transform.position.z);
			FailedLevelMenu.animation.Play();
			finalLevel = true;
		}
		

		VerifyCollapsedCar();
		
		CameraZoom("MainCamera");
		
		//if reach the end of the level destroy els items that stay in the environment and remove menu control
		if (transform.position.x > posCarToEndLevel && carControl) {
			carControl = false;
			isCameraZoom = true;
			rigidbody.velocity = new Vector3(3, rigidbody.velocity.y, rigidbody.velocity.z);
			GameObject[] objetos = GameObject.FindGameObjectsWithTag("ObjectsFreight");
			foreach (GameObject objeto in objetos){
				objeto.rigidbody.velocity = new Vector3(3,objeto.rigidbody.velocity.y, objeto.rigidbody.velocity.z);
			}
		}
		
		// This block runs every frame after control ends; setTerminateLevel stops KeyListener from
		// opening the pause menu, and the on-screen controls are hidden.
		if (carControl == false) {
			
			Destroy(GameObject.FindWithTag("PuenteDeslizanteSimple"));
			Destroy(GameObject.FindWithTag("Pendulo"));
			GameObject.Find("KeyListener").SendMessage("setTerminateLevel", true);
			GameObject.Find("Pause").renderer.enabled = false;
			GameObject.Find("CtrlLeft").renderer.enabled = false;
			GameObject.Find("CtrlRight").renderer.enabled = false;	
			
			// The crane drops 3 units per second while it is more than 1.6 above the truck, its
			// slider and rope following the truck's x. Rope scale is (5.820473 - crane y) * 0.3,
			// so a crane at y = 3 gives about 0.846.
			if((grua.position.y > transform.position.y + 1.6f) &&  craneReachedCar == false){
				
				correderaGrua.transform.position = new Vector3 (transform.position.x, 
				correderaGrua.transform.position.y, correderaGrua.transform.position.z);
				soga.transform.position = new Vector3 (transform.position.x, soga.transform.position.y, 
				soga.transform.position.z);
				float newScale = (5.820473f - grua.transform.position.y) * 0.3f;					
				soga.transform.localScale = new Vector3 (soga.transform.localScale.x, newScale,
				soga.transform.localScale.z);
				grua.transform.position = new Vector3 (transform.position.x, grua.transform.position.y 
				+ (-3 * Time.deltaTime), grua.transform.position.z);
				
			}else{
				if (craneReachedCar == false) {
				
					// craneReachedCar latches once the crane reaches the truck, so the descent never
					// runs again.
					craneReachedCar = true;
					transform.rotation = Quaternion.identity;
					rigidbody.velocity = new Vector3(0, 0, rigidbody.velocity.z);
					GameObject[] objetos = GameObject.FindGameObjectsWithTag("ObjectsFreight");
					foreach (GameObject objeto in objetos){
						objeto.rigidbody.velocity = new Vector3(0,0, objeto.rigidbody.velocity.z);
					}
				}
			}
			if (craneReachedCar) {
				// The lift rises at 0.8 units per second up to y = 5 while carrying the truck; a failed
				// level sends the failure sound once, as the lift starts.
				if (grua.position.y < 5) {
					
					if (!showIntersticial) {
						showIntersticial = true;
						if (failedGame)
							GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayLevelFailed");
						if (UnityEngine.Random.Range(1,4) == 2) {
							GameObject.FindGameObjectWithTag("Admob").SendMessage("ShowInterstitial");
						}
					}
					
					transform.rotation = Quaternion.identity;
					transform.position = new Vector3(grua.position.x, transform.position.y, transform.position.z);
					float newScale = (5.820473f - grua.transform.position.y) * 0.3f;					
					soga.transform.localScale = new Vector3 (soga.transform.localScale.x, newScale,
					soga.transform.localScale.z);
					grua.position = new Vector3(grua.position.x, grua.position.y + (0.8f * Time.deltaTime), -0.3320061f);
					
				}else if(craneReachedCar && finalLevel == false && failedGame == false){
					GameResults();
					Vector3 actualCameraPos = Camera.allCameras[0].transform.position;
					GameObject FinalLevelMenu = GameObject.Find("GameResults");
					FinalLevelMenu.transform.position = 
					new Vector3(actualCameraPos.x, actualCameraPos.y, FinalLevelMenu.transform.position.z);
					FinalLevelMenu.animation.Play();
					finalLevel = true;
				}
				else if(craneReachedCar){
					showFinalLevelMenu = true;
				}
			}
		}
	}	

	/// <summary>
	/// Torque is applied only while the player has control, but wheel meshes keep following their
	/// colliders during the crane sequence.
	/// </summary>
	void FixedUpdate(){
		if (carControl) {
			CarMove (accel, steer);
		}
		
		UpdateWheels();
	}
	
	void UpdateWheels (){
		float delta = Time.fixedDeltaTime;
		
		foreach (WheelData data in wheels) {
			WheelHit hit;
			Vector3 lp = data.wheelTransform.localPosition;
		    if (data.col.GetGroundHit(out hit)) {
		         // Places the mesh centre wheelRadius above the contact point along the truck's up
		         // axis; a centre 0.6 above the hit lowers lp.y by 0.09.
		         lp.y -= Vector3.Dot(data.wheelTransform.position - hit.point, transform.up) - wheelRadius;
		    } else {
		         lp.y = data.wheelStartPos.y;
		    };
			
			data.wheelTransform.localPosition = lp;

			// Only positive rpm is capped: at 100 rpm the mesh turns 600 degrees per second, 12
			// degrees per 0.02 s step, and Mathf.Repeat keeps the angle in 0 to 360.
			float rpm = data.col.rpm;
			if (data.col.rpm > 100) {
				rpm = 100;
			}
			data.rotation = Mathf.Repeat(data.rotation + delta * rpm * 360.0F / 60.0F, 360.0F);

			// The rotation is rebuilt from scratch each step, so any other rotation set on the
			// mesh is overwritten.
			data.wheelTransform.localRotation = Quaternion.Euler(180, 0, data.rotation);			
		}
	}
	
    private void CarMove(float accel, float steer)
	{
		// Both branches set back-wheel torque to accel * maxAccel, so accel 0.4 gives 10 with the
		// default 25. Only accel of exactly 0 stops the particle emitters; a nonzero value
		// switches one on without switching the other off.
		if (accel == 0) {
			
			emiterBack.particleSystem.enableEmission=false;
			emiterFront.particleSystem.enableEmission=false;
			
			foreach (WheelCollider Wheel in WColBack)
			{
				Wheel.motorTorque = accel * maxAccel;
			}
		}
		else {
			
			if(accel > 0){
				emiterBack.particleSystem.enableEmission=true;
			}
			else{
				emiterFront.particleSystem.enableEmission=true;
			}
			
			foreach (WheelCollider Wheel in WColBack)
			{
				Wheel.motorTorque = accel * maxAccel;
			}
		}
		
	}
}
