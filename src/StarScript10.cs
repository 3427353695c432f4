/*
 * Shows the star rating for level 10 from values saved in PlayerPrefs. Start reads this level's
 * death flag, completion flag and remaining time once, then finds the three star objects by name.
 * Each frame, Update turns the remaining time into one of three saved tier flags and calls Escape.
 * Escape reads those flags back and turns on at most one star object.
 */
using UnityEngine;

public class StarScript10 : MonoBehaviour
{
    int Death;
    int LevelCompleteValue;

    int ali;
    float TimeLeft;

    GameObject Star1;
    GameObject Star2;
    GameObject Star3;

    void Start()
    {
        ali = PlayerPrefs.GetInt("Ali");
        // «·—ﬁ„ «·⁄‘Ê«∆Ï «·–Ì Ì—„“ ·«· …Ã«Á«  ÕœÀ 
        // ÕÌ· Ì „ ﬁ ·  ÕœÌœ «·⁄œÊ « ·Í«·Ì«

        Death = PlayerPrefs.GetInt("Death10");
        // ‰Ê⁄ «·…Ã«Ÿ

        LevelCompleteValue = PlayerPrefs.GetInt("Complete10Value");
        // ÕÌ‰ Ì ”« «·„” ÊÏ Ê…Ã«Ÿ

        TimeLeft = PlayerPrefs.GetFloat("TimeLeft10");
        // «·Êﬁ  «·„ »ﬁÌ ·≈Õ—«“ « »—‘«… »⁄œ Ã„⁄ «·‰Ã„« 

        Star1 = GameObject.Find("10Star1");
        Star2 = GameObject.Find("10Star2");
        Star3 = GameObject.Find("10Star3");
    }

    void Update()
    {

        // Tiers are tested from the highest down. With TimeLeft 12, the 15 test fails and the 10
        // test sets Higher10. A finished run with no death and TimeLeft from 0 up to just under 5
        // writes no flag and only shows what earlier runs saved.
        if (TimeLeft >= 15f && LevelCompleteValue == 1    && Death == 0)
        {
            PlayerPrefs.SetInt("Highest10", 1);
            PlayerPrefs.SetInt("Higher10", 0);
            PlayerPrefs.SetInt("High10", 0);
            Escape();
        }
        else if (TimeLeft >= 10f && LevelCompleteValue == 1  && Death == 0)
        {
            PlayerPrefs.SetInt("Higher10", 1);
            PlayerPrefs.SetInt("High10", 0);
            Escape();
        }
        else if (TimeLeft >= 5f && LevelCompleteValue == 1   && Death == 0)
        {
            PlayerPrefs.SetInt("High10", 1);
            Escape();
        }
        else if (TimeLeft >= 0f && LevelCompleteValue == 1   && Death == 0)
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
    /// Reads the flags back instead of taking them as arguments, so tiers saved in earlier sessions
    /// are shown too. Flag values other than 0 or 1 can match no branch, which leaves the stars
    /// unchanged.
    /// </summary>
    public void Escape()
    {
        int HighestValue = PlayerPrefs.GetInt("Highest10");
        int HigherValue = PlayerPrefs.GetInt("Higher10");
        int HighValue = PlayerPrefs.GetInt("High10");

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
