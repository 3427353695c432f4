/*
 * Shows the star rating for level 4 and opens the lock on the next entry. Start reads this level's
 * saved death flag, completion flag and remaining time, finds the star objects and Lock5 by name,
 * and marks Lock5 open once level 4 is complete. Each frame, Update saves a tier flag chosen from
 * the remaining time and calls Escape. Escape reads the three flags back and turns on one star, or
 * none.
 */
using UnityEngine;

public class StarScript4 : MonoBehaviour
{
    int Death;
    int ali;
    int LevelCompleteValue;

    float TimeLeft;

    GameObject Star1;
    GameObject Star2;
    GameObject Star3;

    GameObject Locked;

    void Start()
    {
        ali = PlayerPrefs.GetInt("Ali");
        // «·—ﬁ„ «·⁄‘Ê«∆Ï «·–Ì Ì—„“ ·«· …Ã«Á«  ÕœÀ 
        // ÕÌ· Ì „ ﬁ ·  ÕœÌœ «·⁄œÊ « ·Í«·Ì«

        Death = PlayerPrefs.GetInt("Death4");
        // ‰Ê⁄ «·…Ã«Ÿ

        LevelCompleteValue = PlayerPrefs.GetInt("Complete4Value");
        // ÕÌ‰ Ì ”« «·„” ÊÏ Ê…Ã«Ÿ

        TimeLeft = PlayerPrefs.GetFloat("TimeLeft4");
        // «·Êﬁ  «·„ »ﬁÌ ·≈Õ—«“ « »—‘«… »⁄œ Ã„⁄ «·‰Ã„« 

        Star1 = GameObject.Find("4Star1");
        Star2 = GameObject.Find("4Star2");
        Star3 = GameObject.Find("4Star3");

        Locked = GameObject.Find("Lock5");

        // Lock5 is saved as open before it is read, so finishing the level hides the lock in this
        // same Start. The value is never reset here, so later loads keep the lock hidden.
        if (LevelCompleteValue == 1)
        {
            PlayerPrefs.SetInt("Lock5", 1);
        }

        int Lock5Value = PlayerPrefs.GetInt("Lock5");
        if (Lock5Value == 1)
        {
            Locked.SetActive(false);
        }

    }

    void Update()
    {

        // Death and completion are read only once in Start, so the same branch runs every frame. A
        // finished run with negative TimeLeft, or one that is both complete and marked as a death,
        // matches no branch. Escape is then never called, and the stars keep their scene state.
        if (TimeLeft >= 15f && LevelCompleteValue == 1
            && Death == 0)
        {
            PlayerPrefs.SetInt("Highest4", 1);
            PlayerPrefs.SetInt("Higher4", 0);
            PlayerPrefs.SetInt("High4", 0);
            Escape();
        }
        else if (TimeLeft >= 10f && LevelCompleteValue == 1
            && Death == 0)
        {
            PlayerPrefs.SetInt("Higher4", 1);
            PlayerPrefs.SetInt("High4", 0);
            Escape();
        }
        else if (TimeLeft >= 5f && LevelCompleteValue == 1
            && Death == 0)
        {
            PlayerPrefs.SetInt("High4", 1);
            Escape();
        }
        else if (TimeLeft >= 0f && LevelCompleteValue == 1
            && Death == 0)
        {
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

    /// <summary>
    /// The checks run in order, so the first one that matches decides. High4 1 with Higher4 1 fails
    /// the first test and shows Star2, and any case with Highest4 1 shows Star3.
    /// </summary>
    public void Escape()
    {
        int HighestValue = PlayerPrefs.GetInt("Highest4");
        int HigherValue = PlayerPrefs.GetInt("Higher4");
        int HighValue = PlayerPrefs.GetInt("High4");

        if (HighValue == 1 && HigherValue == 0 && HighestValue == 0)
        {
            Star1.SetActive(true);
            Star2.SetActive(false);
            Star3.SetActive(false);
        }
        else if (HigherValue == 1 && HighestValue == 0)
        {
            Star1.SetActive(false);
            Star2.SetActive(true);
            Star3.SetActive(false);
        }
        else if (HighestValue == 1)
        {
            Star1.SetActive(false);
            Star2.SetActive(false);
            Star3.SetActive(true);
        }
        else if (HighestValue == 0 && HigherValue == 0 && HighValue == 0)
        {
            Star1.SetActive(false);
            Star2.SetActive(false);
            Star3.SetActive(false);
        }
    }
}
