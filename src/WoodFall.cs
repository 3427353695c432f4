/*
 * Fails the level once this object falls more than 1.5 units below its starting height: shows the
 * fail panel, silences the truck, saves death flags in PlayerPrefs, shows ads once, then freezes
 * time.
 */
using UnityEngine;

public class WoodFall : MonoBehaviour {
	private float CurrentTransform;

	public GameObject LevelFailedPanel;
	public GameObject Panel1;

	public GameObject Cargo;
	int ali;

	bool isAdShown;
	void Start ()
	{
		CurrentTransform = transform.position.y;
		LevelFailedPanel.SetActive (false);
		Panel1 = GameObject.Find ("Panel");
		Cargo = GameObject.Find ("CargoTruck");
		Time.timeScale = 1;
	}
	// Update is called once per frame
	void Update ()
	{
		//si truck yere carparsa fail olacak. 
		if (transform.position.y < CurrentTransform - 1.5f) {
			LevelFailedPanel.SetActive (true);
			// Stop sets timeScale to 0 after this delay, so the fail panel appears before the game
			// freezes.
			Invoke ("Stop", .75f);
			Cargo.audio.Stop ();
			PlayerPrefs.SetInt ("Steer",0);
			Panel1.SetActive (false);
			ali = PlayerPrefs.GetInt ("Ali");
			PlayerPrefs.SetInt ("Death" + ali, 1);
			PlayerPrefs.SetInt ("Complete" + ali + "Value", 0);

			// Update runs this branch every frame while the object stays below the limit, so this
			// flag keeps the ads to a single showing.
			if (!isAdShown)
			{
				isAdShown = true;
				AdsManager.Instance.ShowBanner();
				AdsManager.Instance.ShowHeyzapInterstitial();
			}
		}
	}
	void Stop()
	{
		//Oyunu durdur,
		Time.timeScale = 0;
	}
}
