/*
 * Handles clicks on the pause and results menus by raycasting from the first camera each frame and
 * matching the hit object's name. Resume and the cover close the pause, NextLevel records progress
 * and loads nextLevelName, Reload restarts the current level, and BackMenu returns to generalMenu;
 * all but Resume and the cover clear the GameUtils counters first. Progress is one integer kept in
 * secondLevel.xml under the persistent data path.
 */
using UnityEngine;

public class MenuPause : MonoBehaviour
{
	public string levelName;
	public string nextLevelName;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void ReloadGame(string level){
		Application.LoadLevel (level);
	}
	
	/// <summary>
	/// Restores normal time, destroys the cloned menu and cover by their clone names, and tells
	/// KeyListener the game is no longer paused.
	/// </summary>
	public void ReanudeGame(){
		Time.timeScale = 1;			
		GameObject onPauseMenuPref = GameObject.Find("MenuPause(Clone)");
		GameObject onPauseTapa = GameObject.Find("Tapa(Clone)");
		if (onPauseMenuPref!=null){
			Destroy(onPauseMenuPref);
		}
		if (onPauseTapa!=null){
			Destroy(onPauseTapa);
		}
		GameObject.Find("KeyListener").SendMessage("setIsPause", false);
	}

    /// <summary>
    /// Overwrites the file with a Data element holding one yes element whose text is the value.
    /// </summary>
    public void saveSecondLevel(int value)
    {
		string filePath = Application.persistentDataPath+"/secondLevel.xml";
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		
		System.Xml.XmlElement docElement = doc.CreateElement("Data");

			System.Xml.XmlElement valueElement = doc.CreateElement("yes");
				valueElement.InnerText = value.ToString();
									
			doc.AppendChild(docElement);
									
			docElement.AppendChild(valueElement);
		System.IO.StreamWriter sw = System.IO.File.CreateText(filePath);
		doc.Save(sw);
		sw.Close();
    }

    /// <summary>
    /// Creates the file with 0 when absent; the InnerText of Data is its single child's text, and
    /// int.Parse throws if that text is not a number.
    /// </summary>
    public int getSecondLevel()
    {
        string filePath = Application.persistentDataPath+"/secondLevel.xml";
        if (!System.IO.File.Exists(filePath))
        {
            saveSecondLevel(0);
        }

        System.Xml.XmlReader reader = System.Xml.XmlReader.Create(filePath);
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.Load(reader);
		
		System.Xml.XmlNodeList docElements = doc.GetElementsByTagName("Data");
		System.Xml.XmlNode docElement = docElements.Item(0);

		string val = docElement.InnerText;

        reader.Close();

        return int.Parse(val);
    }
	
	// Update is called once per frame
	void Update ()
	{
		Camera camera = Camera.allCameras[0];
		
		Ray ray = camera.ScreenPointToRay(Input.mousePosition); 
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) 
        {

            // GetMouseButton is true on every frame the button is held, so these checks fire on
            // each such frame, not only the first.
            if (Input.GetMouseButton(0) && hit.transform.name == "NextLevel")
            {
                GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
                saveSecondLevel(1);
                GameUtils.RestartLevel();
                ReanudeGame();
                if (nextLevelName != null)
                {
                    Application.LoadLevel(nextLevelName);
                }
            }

            if (Input.GetMouseButton(0) && hit.transform.name == "Resume")
            {
                GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
                ReanudeGame();
            }
            if (Input.GetMouseButton(0) && hit.transform.name == "Tapa")
            {

                ReanudeGame();
            }
			if (Input.GetMouseButton (0) && hit.transform.name == "Reload") {
                GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
                GameUtils.RestartLevel();
                ReanudeGame();
				ReloadGame (Application.loadedLevelName);
			}
			if (Input.GetMouseButton (0) && hit.transform.name == "BackMenu") {
                GameObject.FindGameObjectWithTag("Sonidos").SendMessage("PlayButton");
                GameUtils.RestartLevel();
                ReanudeGame();
                // CameraSwitch.Start in generalMenu reads this index and enables camera 3.
                GameUtils.setActiveMainMenuCamera(3);
				Application.LoadLevel ("generalMenu");
			}
		}
	}
}
