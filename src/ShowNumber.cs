/*
 * Draws an integer score as a row of digit sprites and, when star renderers are assigned, rates it
 * with stars and shows or hides a next-level button. SetNumberToShow and IncrementNumberToShow
 * change the number, hide every digit renderer and raise a dirty flag. Update calls
 * UpdateSpriteNumber each frame, but it only redraws while that flag is set and clears it
 * afterwards. The star and button pass runs inside that same redraw, so the stars and button stay
 * in step with the digits and depend on the current scene name.
 */
using UnityEngine;

public class ShowNumber : MonoBehaviour
{
	//Declare class variables
	public SpriteRenderer[] figuresToShow;
	public Sprite figure0;
	public Sprite figure1;
	public Sprite figure2;
	public Sprite figure3;
	public Sprite figure4;
	public Sprite figure5;
	public Sprite figure6;
	public Sprite figure7;
	public Sprite figure8;
	public Sprite figure9;
	public SpriteRenderer[] Stars;
	public Sprite starYellow;
	public Sprite starGray;
	public int numberToShow;
	/// <summary>
	/// Starts true so the first Update draws whatever numberToShow holds from the Inspector, even
	/// if neither setter has been called.
	/// </summary>
	private bool isUpdateSpriteNumber = true;
	public GameObject nextLevelButton;
	public Sprite CompleteLevel;
	public Sprite IncompleteLevel;

	//Method to increment number to show
	void IncrementNumberToShow (int value)
	{
		// Adds value to the score, so a negative value lowers it; for example, 40 plus 5 is drawn
		// as 45 on the next frame.
		numberToShow+=value;
		isUpdateSpriteNumber = true;

		//First clear out all of the numbers that are being shown (in case the new number has only one digit)
		foreach(SpriteRenderer item in figuresToShow)
			item.renderer.enabled = false;
	}

	void SetNumberToShow(int value)
	{
		numberToShow = value;
		isUpdateSpriteNumber = true;

		//First clear out all of the numbers that are being shown (in case the new number has only one digit)
		foreach(SpriteRenderer item in figuresToShow)
			item.renderer.enabled = false;
	}

	int GetNumberShowAsInt ()
	{
		return(numberToShow);
	}

	string GetNumberShowAsString ()
	{
		return(numberToShow.ToString());
	}

	//gets the sprite for a digit
	private Sprite GetSpriteFor (char value)
	{
		// Maps one character of the score string to its digit sprite; any other character, such as
		// the minus sign of a negative score, falls back to figure0.
		switch(value)
		{
		case '0':
			return (figure0);
		case '1':
			return (figure1);
		case '2':
			return (figure2);
		case '3':
			return (figure3);
		case '4':
			return (figure4);
		case '5':
			return (figure5);
		case '6':
			return (figure6);
		case '7':
			return (figure7);
		case '8':
			return (figure8);
		case '9':
			return (figure9);
		default:
			return(figure0);
		}
	}

	void UpdateSpriteNumber ()
	{
		if(isUpdateSpriteNumber)
		{
			// Fills renderers from index 0 in reading order: 407 puts figure4, figure0 and figure7
			// into slots 0, 1 and 2 and leaves the rest hidden. figuresToShow needs at least as
			// many entries as the string has characters.
			for(int i =  0; i < GetNumberShowAsString().Length; i++)
			{
				figuresToShow[i].sprite = GetSpriteFor(GetNumberShowAsString()[i]);
				figuresToShow[i].renderer.enabled = true;
			}
			
			if(Stars.Length > 0){
				UpdateSpriteStar();
			}
			
			// Clearing the flag here stops later frames from repeating the sprite lookups and the
			// star pass until the number changes again.
			isUpdateSpriteNumber = false;
		}
	}
	void UpdateSpriteStar()
	{
		int requiredPoints = GameUtils.getRequiredTotalLevelPoints();
		// requiredPoints / 3 is integer division, so RoundToInt never rounds; for example 100 gives 33.
		int NumStars = Mathf.RoundToInt(requiredPoints / 3);
		int currentStars = 0; // intialize to 0 star
		// Check for next star to be enabled

        if (Application.loadedLevelName == "SecondLevel")
        {
            // On SecondLevel one star from 95, two from 100 and three from 115.
            if (numberToShow >= 115)
            {
                currentStars = 3;
            }
            else if (numberToShow >= 100)
            {
                currentStars = 2;
            }
            else if (numberToShow >= 95)
            {
                currentStars = 1;
            }
        }

        else
        {
        // Other levels give one star from 70, two from 100 and three from 130.
        if (numberToShow >= 130)
        {
            currentStars = 3;
        }
        else if (numberToShow >= 100)
        {
            currentStars = 2;
        }
        else if (numberToShow >= 70)
        {
            currentStars = 1;
        }
        }

		
		// Only the first currentStars entries are set to yellow, so Stars needs at least three
		// entries once a score reaches the top threshold.
		for(int i=0; i < currentStars; i++)
		{
			Stars[i].sprite = starYellow;
		}

		// Give the player the ability to go to the next level or not
		
		if(nextLevelButton != null){
            // SecondLevel needs 130 to pass while other levels need 100, so on SecondLevel a score
            // of 120 earns three stars but still keeps the button hidden.
            if (Application.loadedLevelName == "SecondLevel")
            {
                if (numberToShow >= 130)
                {


                    // Passing shows the button and turns on its collider, tints the digits black
                    // while keeping their alpha, and swaps the tagged banner to CompleteLevel; the
                    // failing branch mirrors this with red digits and IncompleteLevel.
                    nextLevelButton.GetComponent<SpriteRenderer>().enabled = true;
                    nextLevelButton.GetComponent<BoxCollider>().enabled = true;
                    foreach (SpriteRenderer item in figuresToShow)
                        item.renderer.material.color = new Color(0, 0, 0, item.renderer.material.color.a);

                    // FindGameObjectWithTag returns null when no object carries the tag, so the
                    // scene must contain an object tagged LevelCompletedTag before this line runs.
                    GameObject LevelCompleteObject = GameObject.FindGameObjectWithTag("LevelCompletedTag");
                    SpriteRenderer spriteRend = LevelCompleteObject.GetComponent<SpriteRenderer>();
                    spriteRend.sprite = CompleteLevel;

                }
                else
                {
                    nextLevelButton.GetComponent<SpriteRenderer>().enabled = false;
                    nextLevelButton.GetComponent<BoxCollider>().enabled = false;
                    foreach (SpriteRenderer item in figuresToShow)
                        item.renderer.material.color = new Color(255, 0, 0, item.renderer.material.color.a);

                    GameObject LevelCompleteObject = GameObject.FindGameObjectWithTag("LevelCompletedTag");
                    SpriteRenderer spriteRend = LevelCompleteObject.GetComponent<SpriteRenderer>();
                    spriteRend.sprite = IncompleteLevel;
                }
            }
            
            else
            {
                if (numberToShow >= 100)
                {


                    nextLevelButton.GetComponent<SpriteRenderer>().enabled = true;
                    nextLevelButton.GetComponent<BoxCollider>().enabled = true;
                    foreach (SpriteRenderer item in figuresToShow)
                        item.renderer.material.color = new Color(0, 0, 0, item.renderer.material.color.a);

                    GameObject LevelCompleteObject = GameObject.FindGameObjectWithTag("LevelCompletedTag");
                    SpriteRenderer spriteRend = LevelCompleteObject.GetComponent<SpriteRenderer>();
                    spriteRend.sprite = CompleteLevel;

                }
                else
                {
                    nextLevelButton.GetComponent<SpriteRenderer>().enabled = false;
                    nextLevelButton.GetComponent<BoxCollider>().enabled = false;
                    foreach (SpriteRenderer item in figuresToShow)
                        item.renderer.material.color = new Color(255, 0, 0, item.renderer.material.color.a);

                    GameObject LevelCompleteObject = GameObject.FindGameObjectWithTag("LevelCompletedTag");
                    SpriteRenderer spriteRend = LevelCompleteObject.GetComponent<SpriteRenderer>();
                    spriteRend.sprite = IncompleteLevel;
                }
            }
		}
        // Logs the star count on every redraw that reaches this pass.
        print("Star count: " + currentStars);
	}
	void Start () {

	}
	
	void Update() {
		
		UpdateSpriteNumber();
	}
}
