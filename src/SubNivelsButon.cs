/*
 * Stores a 0/1 unlock value for the second sub-level in an XML file under persistentDataPath and
 * reads it once at Start. Each frame it raycasts from the first camera through the mouse position
 * to handle clicks on the back object and the two sub-level objects. The second sub-level loads
 * only when the stored value is 1. When flag is set, the sprite shows either the unlocked or the
 * padlock image from the same value.
 */
using System.IO;
using System.Xml;

using UnityEngine;

public class SubNivelsButon : MonoBehaviour {

	private int canSecondLevel;

	public Sprite secondL;
	public Sprite candado;

	public bool flag;
	
	/// <summary>
	/// File.CreateText truncates any earlier file, so the document always holds exactly one Data
	/// root with one child element whose text is the value.
	/// </summary>
	public void saveSecondLevel (int value) {
		string filePath = Application.persistentDataPath + "/secondLevel.xml";
		var dom = new XmlDocument ();
		XmlElement docElement = dom.CreateElement ("Data");
		dom.AppendChild (docElement);

		XmlElement valueElement = dom.CreateElement ("yes");
		valueElement.InnerText = value.ToString ();
		docElement.AppendChild (valueElement);
		var sw = File.CreateText (filePath);
		dom.Save (sw);
		sw.Close ();
	}
	
	public int getSecondLevel(){
		string filePath = Application.persistentDataPath + "/secondLevel.xml";
		// On first run, this writes 0 so the read below always finds a file, which leaves the
		// second sub-level locked by default.
		if (!File.Exists(filePath)) {
			saveSecondLevel(0);
		}
		var reader = XmlReader.Create (filePath);
		var dom = new XmlDocument ();
		dom.Load (reader);
		XmlNodeList docElements = dom.GetElementsByTagName ("Data");
		XmlNode node = docElements.Item (0);
		// The InnerText of Data joins all child text, so a file written by saveSecondLevel(1)
		// yields "1". int.Parse throws if that text is not numeric.
		string innerText = node.InnerText;
		reader.Close();
		return int.Parse (innerText);

	}
	// Use this for initialization
	void Start () {
		// Read only here, so a value saved later is not seen until Start runs again.
		canSecondLevel = getSecondLevel ();
	}
	
	// Update is called once per frame
	void Update () {

		Camera cam = Camera.allCameras[0];
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit)){
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "Back1"){
				GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
				GameUtils.setPressBackButton(true);
				GameObject.Find("CameraSwitch").SendMessage("Switch", 2);
			}
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "PrimerSubNivel"){
				GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
				Application.LoadLevel("FirstLevel");
			}
			if(Input.GetMouseButtonDown(0) && hit.transform.name == "SegundoSubNivel" && canSecondLevel == 1){
				GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
				Application.LoadLevel("SecondLevel");
			}

		}
		if (flag && canSecondLevel == 1) {
			GetComponent<SpriteRenderer>().sprite = secondL;
		}
		else if(flag){
			GetComponent<SpriteRenderer>().sprite = candado;
		}

	}
}
