/*
 * Shows a one-to-three star rating and unlocks the next level using values saved in PlayerPrefs by
 * other code. Start reads this level's death flag, completion flag and remaining time once, finds
 * the scene objects, and persists the unlock. Update then runs every frame. It turns the remaining
 * time into saved rating flags and calls Escape, which reads those flags back and shows at most
 * one star object.
 */
using UnityEngine;

public class StarScript1 : MonoBehaviour 
{
    //Floats and ints
    int Death;
	int ali;
	int LevelCompleteValue;
    float TimeLeft;

    //obj
    GameObject Star1;
    GameObject Star2;
    GameObject Star3;
  
    GameObject Locked;

    // Use this for initialization
    void Start()
	{
        //Load the previously save from playerprefs'.
		ali = PlayerPrefs.GetInt("Ali");
        // GetInt and GetFloat return 0 for a missing key, so a level never played reads as not
        // completed, no deaths and zero time left.
        Death = PlayerPrefs.GetInt("Death1");
        LevelCompleteValue = PlayerPrefs.GetInt("Complete1Value");
        TimeLeft = PlayerPrefs.GetFloat("TimeLeft1");

        //Find obj'
        Star1 = GameObject.Find("1Star1");
        Star2 = GameObject.Find("1Star2");
        Star3 = GameObject.Find("1Star3");
        // Find only returns active objects, so Lock2 must be active in the scene when Start runs
        // or Locked stays null.
        Locked = GameObject.Find("Lock2");

        //Lock/unlock the next level.
		if (LevelCompleteValue == 1)
		{
			// The flag is only ever set to 1, never cleared, so after one completion the next
			// level stays unlocked on every later load.
			PlayerPrefs.SetInt("Lock2", 1);
        }

          // Read back from PlayerPrefs rather than using the branch above, so an unlock saved on
          // an earlier run also hides the lock.
          int LockLevel = PlayerPrefs.GetInt("Lock2");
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
            // Three-star tier: the lower flags are cleared so neither of Escape's first two
            // branches can match.
            PlayerPrefs.SetInt("Highest1", 1);
            PlayerPrefs.SetInt("Higher1", 0);
            PlayerPrefs.SetInt("High1", 0);
            Escape();
        }
        else if (TimeLeft >= 10 && LevelCompleteValue == 1 && Death == 0)
        {
            // Highest1 is left as it was, so a three-star result saved earlier still wins in
            // Escape.
            PlayerPrefs.SetInt("Higher1", 1);
            PlayerPrefs.SetInt("High1", 0);
            Escape();
        }
        else if (TimeLeft >= 5 && LevelCompleteValue == 1 && Death == 0)
        {
            // Example: an earlier run saved Higher1 = 1 and this one has TimeLeft 7. High1 becomes
            // 1 but Higher1 stays 1, so Escape's second branch shows two stars.
            PlayerPrefs.SetInt("High1", 1);
            Escape();
        }
        else if (TimeLeft >= 0 && LevelCompleteValue == 1 && Death == 0)
        {
            // Under 5 seconds left writes nothing and only shows the saved rating. A negative
            // TimeLeft, or completion with Death 1, matches no branch, so Escape is not called.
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
        int level1Highest = PlayerPrefs.GetInt("Highest1");
        int level1Higher = PlayerPrefs.GetInt("Higher1");
        int level1High = PlayerPrefs.GetInt("High1");

        if (level1High == 1 && level1Higher == 0 && level1Highest == 0) 
        {

            Star1.gameObject.SetActive(true);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
        else if (level1Higher == 1 && level1Highest == 0)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(true);
            Star3.gameObject.SetActive(false);
        }
        else if (level1Highest == 1)
        {
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(true);
        }
        else if (level1Highest == 0 && level1Higher == 0 && level1High == 0)
        {
            // Reached when no flag is set, as for a level never finished, so all three stars are
            // hidden.
            Star1.gameObject.SetActive(false);
            Star2.gameObject.SetActive(false);
            Star3.gameObject.SetActive(false);
        }
    }
}
