/*
 * Ends the level when this object touches the object named "RoadFloor": shows the failure panel,
 * hides the other panel, silences the truck, records the loss in PlayerPrefs under the current
 * level number, then pauses time shortly after.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class BarrelFall : MonoBehaviour {

	private float CurrentTransform;
	public GameObject LevelFailedPanel;
	public GameObject Panel1;
	public GameObject Cargo;
	private int ali;
	private bool isAdShown = false;
	// Use this for initialization
	void Start () {
		
		CurrentTransform=transform.position.y;
		LevelFailedPanel.SetActive (false);
		Cargo = GameObject.Find ("CargoTruck");
		
		Panel1=GameObject.Find("Panel");
		
		// Resets any earlier pause set by Stop, since timeScale is global.
		Time.timeScale = 1;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter (Collision Other)
	{
		if (Other.gameObject.name == "RoadFloor") {
			LevelFailedPanel.SetActive(true);			
			// Invoke runs on scaled time, so Stop fires after 0.75 seconds while timeScale is
			// still 1.
			Invoke("Stop",0.75f);	
			Cargo.audio.Stop();
			PlayerPrefs.SetInt("Steer",0);
			Panel1.SetActive(false);
			ali = PlayerPrefs.GetInt ("Ali");
			PlayerPrefs.SetInt("Death"+ali, 1);
			PlayerPrefs.SetInt ("Complete"+ali+"Value", 0);
			// Later floor contacts repeat the rest but show no more ads.
			if(!isAdShown)
			{
				isAdShown = true;
				AdsManager.Instance.ShowBanner();
				AdsManager.Instance.ShowHeyzapInterstitial();
			}
			
		}		
	}
	void Stop()
	{
		Time.timeScale = 0;
	
	}
}
