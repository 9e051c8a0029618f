using UnityEngine;

public class GameUtils : MonoBehaviour
{
	/// <summary>
	/// -1 means no menu camera has been remembered.
	/// </summary>
	protected static int activeMainMenuCamera = -1;
	
	//indica el número de objetos que ya finalizaton
	protected static int countObjectsPositioned;
	
	//indica el número de objetos que se tienen que posicionar 
	protected static int countObjects;
	
	//sum of the total required to pass the level for accumulate the points
	protected static int countRequiredTotalLevelPoints;
	//indica que el usuario ya apretó el botón back y no se debe generar 
	//el evento una segunda vez por una excepción en la librería
	protected static bool pressBack;
	
	protected static bool isAlreadyStartedGame;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public static void setPressBackButton(bool value){
		pressBack = value;
	}
	
	public static bool getPressBackButton(){
		return pressBack;
	}
	
	public static void setAlreadyStartedGame(bool value){
		isAlreadyStartedGame = value;
	}
	
	public static bool getAlreadyStartedGame(){
		return isAlreadyStartedGame;
	}
	
	//Set the index of Main camera active when go to level menu for put it active again
	public static void setActiveMainMenuCamera(int index){
		activeMainMenuCamera = index;
	}
	//get the index of Main camera active when go to level menu for put it active again
	public static int getActiveMainMenuCamera(){
		return activeMainMenuCamera;
	}

    public static void RestartLevel()
    {
        countRequiredTotalLevelPoints = 0;
        countObjectsPositioned = 0;
        countObjects = 0;
    }
	
	public static int getObjectsPositionedCount(){
		return countObjectsPositioned;
	}
	/// <summary>
	/// Paired with removeObjectPositioned; nothing stops either counter from going below zero.
	/// </summary>
	public static void addObjectPositioned(){
		countObjectsPositioned ++;
	}	
	public static void removeObjectPositioned(){
		countObjectsPositioned --;
	}
	
	//Add a new object that should be allocate in the level
	public static void addObject(){
		countObjects ++;
	}
	//Retrieve the object count
	public static int GetObjectCount(){
		return countObjects;
	}
	
	//sum of the total points required to pass 3 as limit for each single level
	public static void sumRequiredTotalLevelPoints(int value){
		countRequiredTotalLevelPoints = countRequiredTotalLevelPoints + value;
	}
	
	//retrieve the total points required to pass the level
	public static int getRequiredTotalLevelPoints(){
		return countRequiredTotalLevelPoints;
	}
	
	//Remove the object active in the level
	public static void removeObject(){
		countObjects --;
	}
	
	/// <summary>
	/// True when every registered object has been positioned, and also when none are registered (0
	/// == 0).
	/// </summary>
	public static bool isReadyToBeginGame(){
		if (countObjects == countObjectsPositioned) {
			return true;
		} else {
			return false;
		}
	}
}
