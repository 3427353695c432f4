/*
 * Shows a star rating for this level and unlocks the next one, based on PlayerPrefs values written
 * by other code. Start loads the death flag, completion flag and time left once and finds the
 * three star objects and the lock. Each frame, Update turns the time left into saved tier flags
 * and calls Escape, which reads them back and shows at most one star object. A slower finish never
 * lowers a better rating stored earlier, because its branch leaves the higher flags alone.
 */
using UnityEngine;

public class StarScript8 : MonoBehaviour 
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
        // Missing keys come back as 0, so a level not yet played reads as incomplete with no
        // deaths and no time left.
        Death = PlayerPrefs.GetInt("Death8");
        LevelCompleteValue = PlayerPrefs.GetInt("Complete8Value");
        TimeLeft = PlayerPrefs.GetFloat("TimeLeft8");

        //Find obj
        Star1 = GameObject.Find("8Star1");
        Star2 = GameObject.Find("8Star2");
        Star3 = GameObject.Find("8Star3");
        // Lock9 must be active when Start runs; Find does not return inactive objects.
        Locked = GameObject.Find("Lock9");

        //Lock/unlock the next level.
        if (LevelCompleteValue == 1)
		{
			// Only ever written as 1, so the next level stays open after the first completion.
			PlayerPrefs.SetInt("Lock9", 1);
			
		}
		// Reading the saved value means an unlock from any earlier session also hides the lock.
		int LockLevel = PlayerPrefs.GetInt("Lock9");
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
            // Three-star tier: both lower flags are zeroed so Escape can only pick Star3.
            PlayerPrefs.SetInt("Highest8", 1);
            PlayerPrefs.SetInt("Higher8", 0);
            PlayerPrefs.SetInt("High8", 0);
            Escape();
        }
        else if (TimeLeft >= 10 && LevelCompleteValue == 1 && Death == 0)
        {
            // Highest8 is untouched, so a three-star result from an earlier run is still shown.
            PlayerPrefs.SetInt("Higher8", 1);
            PlayerPrefs.SetInt("High8", 0);
            Escape();
        }
        else if (TimeLeft >= 5 && LevelCompleteValue == 1 && Death == 0)
        {
            // Example: TimeLeft 8 with Higher8 = 0 and Highest8 = 0 saved sets High8 = 1, giving
            // one star.
            PlayerPrefs.SetInt("High8", 1);
            Escape();
        }
        else if (TimeLeft >= 0 && LevelCompleteValue == 1 && Death == 0)
        {
            // From 0 to under 5 seconds, nothing is written and the old rating is redisplayed.
            // Negative time, or completion with Death 1, calls nothing.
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
        int level8Highest = PlayerPrefs.GetInt("Highest8");
        int level8Higher = PlayerPrefs.GetInt("Higher8");
        int level8High = PlayerPrefs.GetInt("High8");

        if (level8High == 1 && level8Higher == 0 && level8Highest == 0)
        {

            Star1.gameObject.SetActive(true);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
        else if (level8Higher == 1 && level8Highest == 0)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(true);
            Star3.gameObject.SetActive(false);
        }
        else if (level8Highest == 1)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(true);
        }
        else if (level8Highest == 0 && level8Higher == 0 && level8High == 0)
        {
            // All flags 0, as for a level never finished, hides every star.
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
    }
}
