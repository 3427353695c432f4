using UnityEngine;

public class MainMenu : MonoBehaviour
{
	// Time limit of each level in seconds, Level1 first. CarController.OnNext reads them back
	// from "Level1Time" .. "Level10Time".
	public float[] LevelTimes = {50,50,50,50,50,50,50,50,50,50};
	public GameObject Logo;
	public GameObject Buttons;

	public void Play()
	{
		for(int i=0;i<LevelTimes.Length;i++)
		{
			PlayerPrefs.SetFloat("Level"+(i+1)+"Time",LevelTimes[i]);
		}
		Logo.SetActive(false);
		Buttons.SetActive(false);
	}
	// Called by each level button on the level selection with its level number.
	public void PlayLevel(int level)
	{
		PlayerPrefs.SetInt("Ali",level);
		PlayerPrefs.SetFloat("Time",PlayerPrefs.GetFloat("Level"+level+"Time"));
		Application.LoadLevel("SimpleTown");
	}
}
