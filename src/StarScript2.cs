/*
 * Shows the star rating for level 2 and opens the lock on the next entry. Start loads this level's
 * death, completion and remaining-time values from PlayerPrefs and finds the three star objects
 * and the Lock3 object by name. It hides that lock once level 2 is saved as complete. Update picks
 * a tier flag from the remaining time on every frame and hands off to Escape, which reads the
 * flags back and turns on at most one star.
 */
using UnityEngine;

public class StarScript2 : MonoBehaviour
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

        Death = PlayerPrefs.GetInt("Death2");
        // ‰Ê⁄ «·…Ã«Ÿ

        LevelCompleteValue = PlayerPrefs.GetInt("Complete2Value");
        // ÕÌ‰ Ì ”« «·„” ÊÏ Ê…Ã«Ÿ

        TimeLeft = PlayerPrefs.GetFloat("TimeLeft2");
        // «·Êﬁ  «·„ »ﬁÌ ·≈Õ—«“ « »—‘«… »⁄œ Ã„⁄ «·‰Ã„« 

        Star1 = GameObject.Find("2Star1");
        Star2 = GameObject.Find("2Star2");
        Star3 = GameObject.Find("2Star3");

        Locked = GameObject.Find("Lock3");

        // The flag is set before it is read back, so finishing the level hides the lock during
        // this same Start. Nothing here clears the flag, so the lock stays open on later loads
        // even if Complete2Value later reads 0.
        if (LevelCompleteValue == 1)
        {
            PlayerPrefs.SetInt("Lock3", 1);
        }

        int Lock3Value = PlayerPrefs.GetInt("Lock3");
        if (Lock3Value == 1)
        {
            Locked.SetActive(false);
        }

    }

    void Update()
    {

        if (TimeLeft >= 15f && LevelCompleteValue == 1   && Death == 0)
        {
            PlayerPrefs.SetInt("Highest2", 1);
            PlayerPrefs.SetInt("Higher2", 0);
            PlayerPrefs.SetInt("High2", 0);
            Escape();
        }
        else if (TimeLeft >= 10f && LevelCompleteValue == 1   && Death == 0)
        {
            // This tier leaves Highest2 as it is, so a 1 saved by an earlier run still wins in
            // Escape. With TimeLeft 12 and Highest2 already 1, Star3 stays shown.
            PlayerPrefs.SetInt("Higher2", 1);
            PlayerPrefs.SetInt("High2", 0);
            Escape();
        }
        else if (TimeLeft >= 5f && LevelCompleteValue == 1    && Death == 0)
        {
            PlayerPrefs.SetInt("High2", 1);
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

    public void Escape()
    {
        int HighestValue = PlayerPrefs.GetInt("Highest2");
        int HigherValue = PlayerPrefs.GetInt("Higher2");
        int HighValue = PlayerPrefs.GetInt("High2");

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
