/*
 * Shows a star rating and unlocks the next level from values another part of the game saves in
 * PlayerPrefs. Start loads the death flag, completion flag and time left once, finds the three
 * star objects and the lock object, and saves the unlock. Every frame, Update maps the time left
 * onto the rating flags and calls Escape. Escape reads those flags back and activates a single
 * star object, or none. A lower-tier branch never clears a higher flag, so the best saved rating
 * is kept.
 */
using UnityEngine;

public class StarScript5 : MonoBehaviour 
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
        // Missing keys read as 0, so an unplayed level counts as not completed, with no death and
        // no time left.
        Death = PlayerPrefs.GetInt("Death5");
        LevelCompleteValue = PlayerPrefs.GetInt("Complete5Value");
        TimeLeft = PlayerPrefs.GetFloat("TimeLeft5");

        //Find obj'
        Star1 = GameObject.Find("5Star1");
        Star2 = GameObject.Find("5Star2");
        Star3 = GameObject.Find("5Star3");
        // Lock6 has to be active in the scene when Start runs, because Find skips inactive
        // objects.
        Locked = GameObject.Find("Lock6");

        //Lock/unlock the next level.
        if (LevelCompleteValue == 1)
		{
			// Only ever set to 1, so the next level stays unlocked once this one has been
			// completed.
			PlayerPrefs.SetInt("Lock6", 1);
			
		}
		// Reading the stored flag also covers an unlock saved by an earlier session, not only this
		// one.
		int LockLevel = PlayerPrefs.GetInt("Lock6");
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
            // Clearing Higher5 and High5 means Escape can only take its three-star branch.
            PlayerPrefs.SetInt("Highest5", 1);
            PlayerPrefs.SetInt("Higher5", 0);
            PlayerPrefs.SetInt("High5", 0);
            Escape();
        }
        else if (TimeLeft >= 10 && LevelCompleteValue == 1 && Death == 0)
        {
            // Highest5 is not touched, so an earlier three-star result still outranks this one.
            PlayerPrefs.SetInt("Higher5", 1);
            PlayerPrefs.SetInt("High5", 0);
            Escape();
        }
        else if (TimeLeft >= 5 && LevelCompleteValue == 1 && Death == 0)
        {
            // Example: Highest5 = 1 saved before, TimeLeft now 6. High5 becomes 1, yet Escape's
            // third branch still shows three stars.
            PlayerPrefs.SetInt("High5", 1);
            Escape();
        }
        else if (TimeLeft >= 0 && LevelCompleteValue == 1 && Death == 0)
        {
            // With between 0 and 5 seconds left, no flag is written, so the saved rating is shown
            // unchanged. Negative time, or completion with Death 1, reaches no branch.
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
        int level5Highest = PlayerPrefs.GetInt("Highest5");
        int level5Higher = PlayerPrefs.GetInt("Higher5");
        int level5High = PlayerPrefs.GetInt("High5");

        if (level5High == 1 && level5Higher == 0 && level5Highest == 0)
        {

            Star1.gameObject.SetActive(true);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
        else if (level5Higher == 1 && level5Highest == 0)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(true);
            Star3.gameObject.SetActive(false);
        }
        else if (level5Highest == 1)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(true);
        }
        else if (level5Highest == 0 && level5Higher == 0 && level5High == 0)
        {
            // No flag set, as for a level never finished, so all stars are hidden.
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
    }
}
