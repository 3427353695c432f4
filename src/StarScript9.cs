/*
 * Shows a star rating and unlocks the next level from data that other code saves in PlayerPrefs.
 * Start reads this level's death flag, completion flag and time left once, then finds the star and
 * lock objects. Update, every frame, saves rating flags derived from the time left and calls
 * Escape, which reads them back and activates at most one star object. Tier branches below the top
 * one leave the higher flags untouched, so the best earlier rating is kept.
 */
using UnityEngine;

public class StarScript9 : MonoBehaviour 
{
    //Floats and ints
	int ali;
    int Death;
    int LevelCompleteValue;
    float TimeLeft;


    //obj
    GameObject Locked;

    GameObject Star1;
    GameObject Star2;
    GameObject Star3;

    // Use this for initialization
    void Start()
	{
        //Load the previously save from playerprefs'
        ali = PlayerPrefs.GetInt("Ali");
        // Unset keys read as 0, so an unplayed level loads as incomplete, with no death and zero
        // time left.
        Death = PlayerPrefs.GetInt("Death9");
        LevelCompleteValue = PlayerPrefs.GetInt("Complete9Value");
        TimeLeft = PlayerPrefs.GetFloat("TimeLeft9");

        //Find obj
        Star1 = GameObject.Find("9Star1");
        Star2 = GameObject.Find("9Star2");
        Star3 = GameObject.Find("9Star3");
        // Find only returns active objects, so Lock10 must be active when Start runs.
        Locked = GameObject.Find("Lock10");

        //Lock/unlock the next level.
        if (LevelCompleteValue == 1)
		{
			// Never cleared here, so the next level stays unlocked after the first completion.
			PlayerPrefs.SetInt("Lock10", 1);
			
		}
		// The stored flag covers unlocks saved in earlier sessions as well as the one just
		// written.
		int LockLevel = PlayerPrefs.GetInt("Lock10");
        //Check if current level is locked or not'
        if (LockLevel == 1)
		{
			Locked.SetActive(false);
			
		}
	}
	
	// Update is called once per frame
	void Update()
	{
        //Set the correct amount of starts based on how fast you complete the level
        if (TimeLeft >= 15 && LevelCompleteValue == 1 && Death == 0)
        {
            // Best tier: the lower flags are zeroed so only Star3 can be shown.
            PlayerPrefs.SetInt("Highest9", 1);
            PlayerPrefs.SetInt("Higher9", 0);
            PlayerPrefs.SetInt("High9", 0);
            Escape();
        }
        else if (TimeLeft >= 10 && LevelCompleteValue == 1 && Death == 0)
        {
            // Highest9 is left alone, so a three-star result from earlier still wins.
            PlayerPrefs.SetInt("Higher9", 1);
            PlayerPrefs.SetInt("High9", 0);
            Escape();
        }
        else if (TimeLeft >= 5 && LevelCompleteValue == 1 && Death == 0)
        {
            // Example: Higher9 = 1 saved before and TimeLeft 9 now. High9 becomes 1 while Higher9
            // stays 1, so two stars show.
            PlayerPrefs.SetInt("High9", 1);
            Escape();
        }
        else if (TimeLeft >= 0 && LevelCompleteValue == 1 && Death == 0)
        {
            // From 0 to under 5 seconds, nothing is saved and the previous rating is shown.
            // Negative time, or completion with Death 1, matches no branch.
            Escape();
        }
        else if (LevelCompleteValue == 0 && Death == 1)
        {
            Escape();
        }
        else if (LevelCompleteValue == 0 && Death == 0)
        {
            Escape();
        }
    }
					public void Escape()
	{
        //Set the stars visible
        int level9Highest = PlayerPrefs.GetInt("Highest9");
        int level9Higher = PlayerPrefs.GetInt("Higher9");
        int level9High = PlayerPrefs.GetInt("High9");

        if (level9High == 1 && level9Higher == 0 && level9Highest == 0)
        {

            Star1.gameObject.SetActive(true);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
        else if (level9Higher == 1 && level9Highest == 0)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(true);
            Star3.gameObject.SetActive(false);
        }
        else if (level9Highest == 1)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(true);
        }
        else if (level9Highest == 0 && level9Higher == 0 && level9High == 0)
        {
            // With no flag set, as for a level never finished, every star is hidden.
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
    }
}
