/*
 * Shows the star rating for level 3 and opens the lock on the next entry. Start reads the level's
 * saved death flag, completion flag and remaining time, finds the star objects and Lock4 by name,
 * and saves Lock4 as open once level 3 is complete. On every frame, Update maps the remaining time
 * onto the High3, Higher3 and Highest3 flags. It then calls Escape, which picks the star to show
 * from the saved flags rather than from the time itself.
 */
using UnityEngine;

public class StarScript3 : MonoBehaviour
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

        Death = PlayerPrefs.GetInt("Death3");
        // ‰Ê⁄ «·…Ã«Ÿ

        LevelCompleteValue = PlayerPrefs.GetInt("Complete3Value");
        // ÕÌ‰ Ì ”« «·„” ÊÏ Ê…Ã«Ÿ

        TimeLeft = PlayerPrefs.GetFloat("TimeLeft3");
        // «·Êﬁ  «·„ »ﬁÌ ·≈Õ—«“ « »—‘«… »⁄œ Ã„⁄ «·‰Ã„« 

        Star1 = GameObject.Find("3Star1");
        Star2 = GameObject.Find("3Star2");
        Star3 = GameObject.Find("3Star3");

        Locked = GameObject.Find("Lock4");

        // Writing Lock4 before reading it lets a first completion hide the lock right away. After
        // that the saved 1 alone keeps the lock hidden on every later load.
        if (LevelCompleteValue == 1)
        {
            PlayerPrefs.SetInt("Lock4", 1);
        }

        int Lock4Value = PlayerPrefs.GetInt("Lock4");
        if (Lock4Value == 1)
        {
            Locked.SetActive(false);
        }

    }

    void Update()
    {

        // The 15 second test comes first. TimeLeft 17 sets Highest3 and clears both lower flags,
        // while TimeLeft 7 falls through to the 5 second branch and sets only High3.
        if (TimeLeft >= 15f && LevelCompleteValue == 1    && Death == 0)
        {
            PlayerPrefs.SetInt("Highest3", 1);
            PlayerPrefs.SetInt("Higher3", 0);
            PlayerPrefs.SetInt("High3", 0);
            Escape();
        }
        else if (TimeLeft >= 10f && LevelCompleteValue == 1   && Death == 0)
        {
            PlayerPrefs.SetInt("Higher3", 1);
            PlayerPrefs.SetInt("High3", 0);
            Escape();
        }
        else if (TimeLeft >= 5f && LevelCompleteValue == 1    && Death == 0)
        {
            PlayerPrefs.SetInt("High3", 1);
            Escape();
        }
        else if (TimeLeft >= 0f && LevelCompleteValue == 1    && Death == 0)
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

    public void Escape()
    {
        int HighestValue = PlayerPrefs.GetInt("Highest3");
        int HigherValue = PlayerPrefs.GetInt("Higher3");
        int HighValue = PlayerPrefs.GetInt("High3");

        // A key that was never written reads as 0, so a first visit with no rating reaches the
        // last branch and hides all three stars.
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
