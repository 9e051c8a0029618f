/*
 * Makes a piece that is dragged with the mouse and dropped into slot colliders, and that later
 * falls under physics. Start adds its points and one object to the GameUtils totals, records the
 * start position and hides the OK image. The trigger callbacks keep collisionStayArr, a list of
 * claimed slot colliders, and set fits when the count equals length. Update uses that state on
 * mouse release to snap or return the piece. Once the physics event arrives, dragging stops, and
 * landing on TerrainPiece destroys the piece.
 */
using UnityEngine;
using System.Collections;

public class ObjectsFreight : MonoBehaviour {

	public GameObject puff;
	public GameObject lostPoints;
	private bool isHeld = false;

	private bool positioned = false;

	private Vector3 iniPos;

	public Transform imgOK;
	
	private Vector3 imgOKVisiblePos;
	private Vector3 imgOKHidePos;

	
	private string temp = string.Empty;	
	private ArrayList collisionStayArr = new ArrayList();
	private Vector3 posUno;
	private Vector3 posDos;
	private bool saliDeDos = false;

	private Vector3 stayPos;

	private bool fits = false;

	private int count = 0;

	private Collider otherCollider;

	public int length;

	public int valuePoints  = 0;

	public string pieceName;

	/// <summary>
	/// Only colliders whose name contains "ObjectCollider" can be claimed. Renaming a claimed slot
	/// to this piece's name takes it out of the check that other pieces run.
	/// </summary>
	private void AddCollisionStayElement(Collider element) {
		if(element.transform.name.Contains("ObjectCollider")) {
			if (!collisionStayArr.Contains(element)) {
				element.transform.name = this.transform.name;
				collisionStayArr.Add(element);
			}
		}
	}

	/// <summary>
	/// The rename back has to come first. Only then does the Contains check pass for a slot this
	/// piece owned, so that slot is removed from the list.
	/// </summary>
	private void DeleteCollisionStayElement(Collider element) {

		if(element.transform.name == this.transform.name) {
			element.transform.name = "ObjectCollider";
		}

		if (element.transform.name.Contains("ObjectCollider")){
			collisionStayArr.Remove(element);
		}
	}


	private bool isPhysics = false;
	/// <summary>
	/// While the piece is enabled it listens to the static event. OnDisable unsubscribes, so a
	/// disabled or destroyed piece gets no calls.
	/// </summary>
	void OnEnable() {
		StarPhysicGame.setPhysicsEvent += this.SetPhysics;
	}
	
	void OnDisable() {
		StarPhysicGame.setPhysicsEvent -= this.SetPhysics;
	} 

	/// <summary>
	/// Turns on gravity, makes the collider solid and sets isPhysics, which makes Update skip all
	/// drag handling from then on.
	/// </summary>
	void SetPhysics(bool value) {
		rigidbody.useGravity = true;
		collider.isTrigger = false;
		isPhysics = true;
	}

	// Use this for initialization
	void Start () {
		GameUtils.sumRequiredTotalLevelPoints(valuePoints);
		this.gameObject.tag.Insert(1, "ObjectsFreight");
		GameUtils.addObject();
		imgOKVisiblePos = new Vector3(2.19f, 3.049889f, -0.6493897f);

		iniPos = this.transform.position;

		positioned = false;

		// The hide position is offset by +10 on x and -10 on y, so (2.19, 3.05, z) becomes (12.19,
		// -6.95, z).
		imgOKHidePos = new Vector3(imgOKVisiblePos.x + 10, imgOKVisiblePos.y - 10, imgOKVisiblePos.z);
		imgOK.position = imgOKHidePos;
	}


	/// <summary>
	/// Touching TerrainPiece plays a sound and spawns a puff 0.2 above the piece. It also spawns a
	/// popup 1 above that shows valuePoints, then the piece is destroyed.
	/// </summary>
	void OnCollisionEnter (Collision collision)
	{
		if (collision.transform.name == "TerrainPiece") {
			GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayCaidaObjetos");
			GameObject puffObject = (GameObject)Instantiate(puff);
			puffObject.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 0.2f, this.transform.position.z);
			GameObject lostObject = (GameObject)Instantiate(lostPoints);
			lostObject.SendMessage("SetNumberToShow", valuePoints);
			lostObject.transform.position =  new Vector3(this.transform.position.x, this.transform.position.y + 1f, this.transform.position.z);
			Destroy(this.gameObject);
		}
	}
	
	void OnTriggerStay(Collider other) {
		/**
		 * verificamos si la cantidad de objetos acomodados es menor a la cantidad de todos los objetos
		 */
		if (GameUtils.getObjectsPositionedCount() < GameUtils.GetObjectCount()) {
			/**
		 	* Verificamos si el objeto es de tamano 2
		 	*/
			if(length == 2 && other.transform.name == "RotateColliderV") {
				/*
			 	* Verificamos si el eje mas cercano o lejano del objeto con difrerencia de 0.1f
			 	*/
				if (Mathf.Abs(other.transform.position.y - this.transform.position.y) / 2f < 0.1) {
					/*
					 * Verificamos si la difrencialibdad  de la distancia en x entre los objetos es menor a 0.2f
					 */
					if (Mathf.Abs(other.transform.position.x - this.transform.position.x) / 1f < 0.2) {
						this.transform.rotation = Quaternion.Euler(0, 0, 0);
					}
				}
			}
			
			// Near a horizontal rotate collider, a length-2 piece is turned 90 degrees about z.
			if(length == 2 && other.transform.name == "RotateColliderH") {
				if (Mathf.Abs(other.transform.position.y - this.transform.position.y) / 2f < 0.1) {
					if (Mathf.Abs(other.transform.position.x - this.transform.position.x) / 1f < 0.2) {
						this.transform.rotation = Quaternion.Euler(0, 0, 90);
					}
				}
			}

			// Every staying collider is passed on, and AddCollisionStayElement filters out the
			// ones that are not slots.
			AddCollisionStayElement(other);


			// The piece counts as fitting only when the number of claimed slots equals its length;
			// any other count leaves fits unchanged.
			if (length == 2 && collisionStayArr.Count == 2) {
				if (isHeld) {
					imgOK.position = imgOKVisiblePos;
				}
				fits = true;
			} else if(length == 1 && collisionStayArr.Count == 1){
				if (isHeld) {
					imgOK.position = imgOKVisiblePos;
				}
				fits = true;
			}
		}



	}
	
	/// <summary>
	/// Any exit, even from a collider that is not a slot, hides the OK image and clears fits. The
	/// next OnTriggerStay sets fits again if the slot count still matches.
	/// </summary>
	void OnTriggerExit(Collider other) 
	{
		if (GameUtils.getObjectsPositionedCount() < GameUtils.GetObjectCount()) {
			DeleteCollisionStayElement(other);
			imgOK.position = imgOKHidePos;
			fits = false;
		}

	}

	void OnTriggerEnter(Collider other) {

	}

	/// <summary>
	/// Adds valuePoints to the object named ShowFinalLevelScore through SendMessage.
	/// </summary>
	void InformPoints () {
		GameObject.Find("ShowFinalLevelScore").SendMessage("IncrementNumberToShow", valuePoints);
	}

	/// <summary>
	/// Adds a Rigidbody with gravity off and the Z position constrained, plus a BoxCollider.
	/// </summary>
	void SetRigidBody () {
		this.gameObject.AddComponent("Rigidbody");
		this.rigidbody.useGravity = false;
		this.rigidbody.freezeRotation = true;
		this.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
		this.gameObject.AddComponent("BoxCollider");
	}


	void Update () {
		if(!isPhysics) {
			Camera currentCamera = Camera.allCameras[0];
			Ray ray = currentCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			// A press or release is handled only when timeScale is above zero and the ray hits
			// some collider. The release branch runs before the press branch in the same frame.
			if (Time.timeScale > 0 && Physics.Raycast(ray, out hit)) {
				if(Input.GetMouseButtonUp(0)) {
					if (isHeld)
						GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayAgarraSuelta");

					imgOK.position = imgOKHidePos;
					
					if (fits) {
						// evaluar si la pieza es valida
						if(length == 1 && collisionStayArr.Count == 1) {
							this.transform.position = (collisionStayArr.ToArray()[0] as Collider).transform.position;
							if (!positioned)
								GameUtils.addObjectPositioned();

							positioned = true;

							isHeld = false;
							
						}
						if(length == 2 && collisionStayArr.Count == 2) {
							
							isHeld = false;

							Vector3 pos = (collisionStayArr.ToArray()[0] as Collider).transform.position;
							Vector3 pos2 = (collisionStayArr.ToArray()[1] as Collider).transform.position;
							Vector3 finalPos;
							
							// Slots with y values within 0.3 lie side by side, so x is averaged:
							// slots at (1, 2) and (2, 2) give (1.5, 2). Otherwise the slots are
							// stacked, so y is averaged.
							if (Mathf.Abs(pos.y - pos2.y) < 0.3f )  {
								finalPos = new Vector3((pos.x + pos2.x) / 2,  pos.y, pos.z);
							} else {
								finalPos = new Vector3(pos.x, (pos.y + pos2.y) / 2, pos.z);
							}
							
							this.transform.position = finalPos;

							if (!positioned)
								GameUtils.addObjectPositioned();

							positioned = true;
							
						}
					} else {
						// A release without a fit sends the piece back to where it started.
						this.transform.position = iniPos;
						isHeld = false;
					}
				}
				if(Input.GetMouseButtonDown(0)) {
	
					// Claimed slots carry this piece's name, so pressing on one of them also picks
					// up this piece.
					if (hit.transform.name == this.transform.name) {
						GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayAgarraSuelta");

						// Lifting a placed piece removes it from the positioned count until it is
						// dropped into place again.
						if (positioned)
							GameUtils.removeObjectPositioned();
						positioned = false;

						isHeld = true;
					}
				}
			}

			
			if (isHeld) {
				// A held piece follows the ray origin on x and y but keeps its own z.
				this.transform.position = new Vector3(ray.origin.x, ray.origin.y, this.transform.position.z);
			}
		}


	}
}
