/*
 * Shows this level's star rating and unlocks the next level, using completion data saved in
 * PlayerPrefs by other code. Start reads the death flag, completion flag and time left a single
 * time and looks up the star and lock objects. Update then converts the time left into persisted
 * tier flags each frame and calls Escape, which reads the flags back and activates one star object
 * or none. Higher flags from earlier runs are never lowered by the slower tiers.
 */
using UnityEngine;

public class StarScript7 : MonoBehaviour 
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
        // PlayerPrefs returns 0 for keys never written, so an unplayed level loads as incomplete,
        // no death, zero time.
        Death = PlayerPrefs.GetInt("Death7");
        LevelCompleteValue = PlayerPrefs.GetInt("Complete7Value");
        TimeLeft = PlayerPrefs.GetFloat("TimeLeft7");


        //Find obj
        Star1 = GameObject.Find("7Star1");
        Star2 = GameObject.Find("7Star2");
        Star3 = GameObject.Find("7Star3");
        // Find ignores inactive objects, so Lock8 must be active at Start for Locked to be
        // assigned.
        Locked = GameObject.Find("Lock8");

        //Lock/unlock the next level.
        if (LevelCompleteValue == 1)
		{
			// Never reset to 0 here, so the next level remains unlocked from the first completion
			// onward.
			PlayerPrefs.SetInt("Lock8", 1);
			
		}
		// Reading the stored flag lets an unlock from an earlier session hide the lock too.
		int LockLevel = PlayerPrefs.GetInt("Lock8");
        //Check if current level is locked or not'
        if (LockLevel == 1)
		{
			Locked.SetActive(false);
			
		}
	}
	
    /// <summary>
    /// The fields are loaded only in Start, so every frame rewrites the same values and redraws the
    /// same stars.
    /// </summary>
    void Update()
    {
        //Set the correct amount of starts based on how fast you complete the level
        if (TimeLeft >= 15 && LevelCompleteValue == 1 && Death == 0)
        {
            // Zeroing Higher7 and High7 leaves Escape only its three-star branch.
            PlayerPrefs.SetInt("Highest7", 1);
            PlayerPrefs.SetInt("Higher7", 0);
            PlayerPrefs.SetInt("High7", 0);
            Escape();
        }
        else if (TimeLeft >= 10 && LevelCompleteValue == 1 && Death == 0)
        {
            // Highest7 stays as saved, so an earlier three-star run outranks this one.
            PlayerPrefs.SetInt("Higher7", 1);
            PlayerPrefs.SetInt("High7", 0);
            Escape();
        }
        else if (TimeLeft >= 5 && LevelCompleteValue == 1 && Death == 0)
        {
            // Example: Higher7 = 1 from before, TimeLeft 5 now. High7 is set but Higher7 stays 1,
            // so two stars show.
            PlayerPrefs.SetInt("High7", 1);
            Escape();
        }
        else if (TimeLeft >= 0 && LevelCompleteValue == 1 && Death == 0)
        {
            // Between 0 and 5 seconds, nothing is saved and the previous rating is shown. Negative
            // time, or completion with Death 1, skips Escape.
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
        int level7Highest = PlayerPrefs.GetInt("Highest7");
        int level7Higher = PlayerPrefs.GetInt("Higher7");
        int level7High = PlayerPrefs.GetInt("High7");

        if (level7High == 1 && level7Higher == 0 && level7Highest == 0)
        {

            Star1.gameObject.SetActive(true);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
        else if (level7Higher == 1 && level7Highest == 0)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(true);
            Star3.gameObject.SetActive(false);
        }
        else if (level7Highest == 1)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(true);
        }
        else if (level7Highest == 0 && level7Higher == 0 && level7High == 0)
        {
            // No flag is set, as for a level never finished, so no star is shown.
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
    }
}
