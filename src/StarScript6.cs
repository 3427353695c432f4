/*
 * Displays a saved star rating and unlocks the following level, working only from PlayerPrefs
 * values written elsewhere. Start loads this level's death, completion and time-left values once
 * and resolves the scene objects. Update then re-derives the rating flags every frame and hands
 * off to Escape, which activates at most one of three star objects. Unlike the other levels, there
 * is no 5-second tier here: any finish with time left earns at least one star.
 */
using UnityEngine;

public class StarScript6 : MonoBehaviour 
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
        // An absent key yields 0, so an unplayed level reads as incomplete with no death and no
        // time left.
        Death = PlayerPrefs.GetInt("Death6");
        LevelCompleteValue = PlayerPrefs.GetInt("Complete6Value");
        TimeLeft = PlayerPrefs.GetFloat("TimeLeft6");

        //Find obj
        Star1 = GameObject.Find("6Star1");
        Star2 = GameObject.Find("6Star2");
        Star3 = GameObject.Find("6Star3");
        // Find only sees active objects; if Lock7 is inactive when Start runs, Locked stays null.
        Locked = GameObject.Find("Lock7");

        //Lock/unlock the next level.
        if (LevelCompleteValue == 1)
		{
			// Set once and never cleared here, so the unlock survives later loads.
			PlayerPrefs.SetInt("Lock7", 1);
			
		}
		// The stored value is read so an unlock from any earlier session also hides the lock.
		int LockLevel = PlayerPrefs.GetInt("Lock7");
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
            // Best tier: the lower flags are cleared so Escape shows only Star3.
            PlayerPrefs.SetInt("Highest6", 1);
            PlayerPrefs.SetInt("Higher6", 0);
            PlayerPrefs.SetInt("High6", 0);
            Escape();
        }
        else if (TimeLeft >= 10 && LevelCompleteValue == 1 && Death == 0)
        {
            // Highest6 is kept, so a three-star result from before still wins.
            PlayerPrefs.SetInt("Higher6", 1);
            PlayerPrefs.SetInt("High6", 0);
            Escape();
        }
        else if (TimeLeft >= 0 && LevelCompleteValue == 1 && Death == 0)
        {
            // Covers 0 to under 10 seconds. For example, TimeLeft 3 sets High6 = 1 and shows one
            // star, unless a higher flag was saved earlier.
            PlayerPrefs.SetInt("High6", 1);
            Escape();
        }
        else if (LevelCompleteValue == 0 && Death == 1)
        {
            // Deaths without completion only redisplay the saved rating. Negative time, or
            // completion with Death 1, matches no branch.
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
        int level6Highest = PlayerPrefs.GetInt("Highest6");
        int level6Higher = PlayerPrefs.GetInt("Higher6");
        int level6High = PlayerPrefs.GetInt("High6");

        if (level6High == 1 && level6Higher == 0 && level6Highest == 0)
        {

            Star1.gameObject.SetActive(true);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
        else if (level6Higher == 1 && level6Highest == 0)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(true);
            Star3.gameObject.SetActive(false);
        }
        else if (level6Highest == 1)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(true);
        }
        else if (level6Highest == 0 && level6Higher == 0 && level6High == 0)
        {
            // Reached when no flag is set, which hides all three stars.
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
    }
}
