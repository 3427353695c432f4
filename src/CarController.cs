/*
 * Drives a rear-wheel car built on four WheelColliders through a timed parking level, and records
 * each level's result in PlayerPrefs. Input arrives through public methods (Acceleration,
 * HandBrake, BrakeApplied/BrakeExit, GearOn/GearOff) that set rear motor torque and brake torque,
 * plus the shared flags x, braked, bbb and Down. FixedUpdate turns rear-left wheel rpm into a
 * speed, starts the clock on the first throttle and fails the level when time runs out. Update
 * spins the wheel meshes, sets engine pitch, handles Escape pause and checks the parking box. Fail
 * and complete paths write "Death", "Complete…Value" and "TimeLeft" keys suffixed by the level
 * index, then freeze play by setting Time.timeScale to 0 after an Invoke delay.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class CarController : MonoBehaviour
{
	public WheelCollider Wheel_FL;
	public WheelCollider Wheel_FR;
	public WheelCollider Wheel_RR;
	public WheelCollider Wheel_RL;
	public Transform Wheel_TFL;
	public Transform Wheel_TFR;
	public Transform Wheel_TRR;
	public Transform Wheel_TRL;
	int i;
	int Steer;
	int I;
	/// <summary>
	/// R stays 0 until Acceleration is first called, and FixedUpdate's clock-start block runs only
	/// while it equals 1.
	/// </summary>
	int R=0;
	int j = 1;

	public float HighSpeed = 50;
	public float HighSpeedAngle = 10;
	public float LowSpeedAngle = 2;
	public float MaxTorque = 50;
	public float LowestSteerAtSpeed = 50;
	/// <summary>
	/// Brake torque put on the rear wheels whenever Acceleration is called with false, so the car
	/// coasts to a stop.
	/// </summary>
	float DecreasingSpeed = 20;
	public float TopSpeed = 150;
	public float MaxReverseSpeed = 50;
	float MaxBrakeTorque = 50;
	public GameObject WinTag;

	float CurrentAngle;
	float CurrentSpeed;

	/// <summary>
	/// SetValues captures the normal stiffnesses from the rear-left wheel. HandBrake swaps in the
	/// slip values while the car is moving above 1 m/s and restores the normal ones on release.
	/// </summary>
	float ForwardFriction;
	float SidwayFriction;
	float SlipForwardFriction;
	float SlipSidewayFriction;

	public Texture tex;
	public Texture tex1;

	/// <summary>
	/// True in forward gear and false in reverse; GearOn and GearOff copy it from Gear.
	/// Acceleration branches on it.
	/// </summary>
	public bool x;
	public bool braked;
	public bool check=false;
	public bool Gear;
	public bool Down = false;
	public bool bbb=false;
	public bool T = false;
	public bool Dead = false;
	public bool Parking = false;

	public GameObject GearDown;
	public GameObject GearUp;
	public GameObject LeftLight;
	public GameObject RightLight;
	/// <summary>
	/// pause and resume are kept opposite, so each Escape press takes exactly one of the two
	/// branches in Update.
	/// </summary>
	public bool pause=true;

	RaycastHit Hit;
	Vector3 WheelPos;
	Vector3 rgd;
	public WheelCollider Temp1;
	public WheelCollider Temp2;
	/// <summary>
	/// Read by EngineSound as ascending speed thresholds in km/h that bound each pitch band. It
	/// needs at least one entry, since GearRatio[i] is read even when the loop never runs.
	/// </summary>
	public int[] GearRatio;

	public Material Right;
	public Material Left;

	float RemainingTime = 0f;
	public Text Clock;
	public Text Score;
	public Text Test;
	public Text DummyClock;

	public GameObject WT;

	/// <summary>
	/// Start reads ALI[0] and ALI[1], so at least two entries are required.
	/// </summary>
	public Transform[] ALI;
	public Transform Current;
	public Transform Next;

	CarController CarObject;
	public bool[] Obj;
	public CarController cc;
	public GameObject Panel2;
	public GameObject Panel1;
	public GameObject Panel3;
	public AudioClip Skid;

	public GameObject LevelFailedPanel;
	public GameObject LevelCompletePanel1;
	public GameObject LevelCompletePanel2;
	public GameObject LevelCompletePanel3;
	public GameObject LevelCompletePanel;
	string S;
	GameObject wintag;
	int LevelCompleteValue = 0;
	int Death=0;

	public GameObject TimeUp;
	GameObject Timer;
	GameObject TimeBackground;
	GameObject DummyTime;
	GameObject Fence;

	public int Just;
	public int ali;
	public GameObject CarBrakes;
	public GameObject TimeUpSound;
	public AudioClip music;
	public AudioClip TimeIsUp;

	public bool resume = false;

	public static int TimeLeft;
	int LevelNumber;
	int LevelName;

	int SoundValue;

	GameObject Star1;
	GameObject Star2;
	GameObject Star3;

	GameObject EndGame1;
	GameObject EndGame2;
	GameObject EndGame3;

	/// <summary>
	/// Keeps the fail, time-up and complete paths to one banner and interstitial per scene load.
	/// OnPause does not check it.
	/// </summary>
	bool isAdShown;


	void Start()
	{
		isAdShown = false;
		CarObject = this;
		// GameObject.Find returns only active objects, so these panels must be active when the
		// scene loads; each is found first and hidden afterwards.
		LevelCompletePanel = GameObject.Find("LevelComplete");
		LevelCompletePanel1 = GameObject.Find ("LevelComplete1");
		LevelCompletePanel2 = GameObject.Find ("LevelComplete2");
		LevelCompletePanel3 = GameObject.Find ("LevelComplete3");

		EndGame1 = GameObject.Find ("LevelComplete101");
		EndGame2 = GameObject.Find ("LevelComplete102");
		EndGame3 = GameObject.Find ("LevelComplete103");

		wintag = GameObject.Find("WinTag");
		Panel3 = GameObject.Find("Panel3");
		Panel1 = GameObject.Find("Panel");
		Panel2 = GameObject.Find("PauseMenu");
		Timer = GameObject.Find("Time");
		TimeUp = GameObject.Find("TimeUp");
		TimeUp.SetActive(false);
		Panel1.SetActive(true);
		Panel2.SetActive(false);
		Panel3.SetActive(false);
		Timer.SetActive(false);
		GearUp.SetActive (true);
		GearDown.SetActive (false);

		LevelFailedPanel.SetActive (false);
		LevelCompletePanel.SetActive (false);
		LevelCompletePanel1.SetActive (false);
		LevelCompletePanel2.SetActive (false);
		LevelCompletePanel3.SetActive (false);

		EndGame1.SetActive(false);
		EndGame2.SetActive(false);
		EndGame3.SetActive(false);

		TimeBackground=GameObject.Find("TimeBackground");
		DummyTime = GameObject.Find("DummyTime");
		RemainingTime=PlayerPrefs.GetFloat("Time");
		// Shows the stored time minus one before the clock starts, e.g. a stored 30 appears as
		// "Time:29".
		DummyClock.text = "Time:" + (RemainingTime - 1);
		TimeUpSound = GameObject.Find("TimeUpSound");

		// "Steer" is written as 1 here and on resume, and as 0 on pause, crash, time-up and
		// completion.
		Steer = 1;
		PlayerPrefs.SetInt("Steer",Steer);


		CarBrakes = GameObject.Find("CarBrakes");
		// Local centre of mass, 0.25 below and 0.5 ahead of the body origin.
		rgd = new Vector3(0,-0.25f,0.5f);
		GetComponent<Rigidbody>().centerOfMass = rgd;
		x = true;
		RightLight.GetComponent<Renderer>().enabled = false;
		LeftLight.GetComponent<Renderer>().enabled = false;
		SetValues();
		Current=ALI[0];
		Next=ALI[1];
		Clock.text = "Time:50";
		WT.SetActive(false);
		Obj[0]=false;
		ali = PlayerPrefs.GetInt("Ali");
		Time.timeScale = 1;
		Dead = false;
		// Clears this level's outcome keys so a stale result from an earlier run is not read back.
		PlayerPrefs.SetInt("Death"+ali,0);
		PlayerPrefs.SetInt("Complete"+ali+"Value",0);
		// If a "CargoTransform" object exists for this level index, the car copies its pose and
		// scale; otherwise it keeps its scene placement.
		GameObject Cargo = GameObject.Find("CargoTransform"+ali);
		if(Cargo!=null)
		{
			transform.rotation = Cargo.transform.rotation;
			transform.position = Cargo.transform.position;
			transform.localScale = Cargo.transform.localScale;

		}
		// 0 mutes and 1 restores full volume; any other value leaves the listener volume
		// unchanged.
		SoundValue = PlayerPrefs.GetInt("SoundValue");
		if (SoundValue == 0) {
			AudioListener.volume = 0;
		}
		else if (SoundValue == 1) {
			AudioListener.volume = 1;
		}

		AdsManager.Instance.HideBanner ();
	}

	void SetValues()
	{
		ForwardFriction = Wheel_RL.forwardFriction.stiffness;
		SidwayFriction = Wheel_RL.sidewaysFriction.stiffness;
		SlipForwardFriction = 0.04f;
		SlipSidewayFriction = 0.08f;
	}

	void SetSlip(float CurrentForwardFriction,float CurrentSidewayFriction)
	{
		// WheelFrictionCurve is a struct, so the copy is edited and assigned back. Both rear
		// wheels take the forward curve of the rear-left wheel and the sideways curve of the
		// rear-right wheel, differing only in stiffness.
		WheelFrictionCurve FC = Wheel_RL.forwardFriction;
		FC.stiffness = CurrentForwardFriction;
		Wheel_RL.forwardFriction = FC;
		Wheel_RR.forwardFriction = FC;

		WheelFrictionCurve SFC = Wheel_RR.sidewaysFriction;
		SFC.stiffness = CurrentSidewayFriction;
		Wheel_RL.sidewaysFriction = SFC;		
		Wheel_RR.sidewaysFriction = SFC;	
	}

	void EngineSound() //Method for the engine of the car and with the attribute of the rev of the engine firstly the value of speed is taken in the update statement.
	{
		i = 0;
		while(i<GearRatio.Length-1)
		{
			// i stops at the first ratio above the current speed, which marks the band the speed
			// falls in. A speed at or past the last ratio stays in the top band.
			if(GearRatio[i]>CurrentSpeed)
			{
				break;
			}
			i++;
		}
		float Minimum = 0;
		float Maximum = 0;
		if(i==0)
		{
			Minimum = 0;
		}
		else
		{
			Minimum = GearRatio[i-1];
		}
		Maximum = GearRatio[i];
		// With GearRatio {20,40,60} at 30 km/h, i is 1, so the band is 20 to 40 and the pitch is
		// 1.5. At 70 km/h, i stops at 2 with band 40 to 60, giving a pitch of 2.5.
		float Sound = ((CurrentSpeed - Minimum) / (Maximum - Minimum))+1;

		//made a check if the value is negative then the constant value of rev will be provided
		if(Wheel_RL.motorTorque<0)
			Sound = 1;
		else if(CurrentSpeed==0)
			Sound = 0.5f;
		//and the pitch of the sound is then set
		GetComponent<AudioSource>().pitch = Sound;
	}

	void BrakeLight()
	{
		// While the foot brake is held, this re-enables both lights with the Left material on
		// every physics step.
		if(bbb)
		{
			LeftLight.GetComponent<Renderer>().enabled = true;
			RightLight.GetComponent<Renderer>().enabled = true;	
			LeftLight.GetComponent<Renderer>().material=Left;
			RightLight.GetComponent<Renderer>().material=Left;
		}
	}

	void FixedUpdate()
	{
		//made the current speed governed by wheels code
		CurrentSpeed = 6*Wheel_RL.radius*Wheel_RL.rpm*60/1000; //this code is to change the wheel radius to km/hr
		CurrentSpeed=Mathf.Round(CurrentSpeed); //round functions are used to round the values
		
		WheelPosition();
		//this method will give the wheels its movement and with it the model will add up		

		float SpeedRatio = GetComponent<Rigidbody>().velocity.magnitude/LowestSteerAtSpeed;
		// Mathf.Lerp clamps its t to 0..1. With the defaults, 25 m/s gives 0.5 and an angle of 6;
		// anything at or above 50 m/s gives 10.
		CurrentAngle = Mathf.Lerp(LowSpeedAngle,HighSpeedAngle,SpeedRatio);


		BrakeLight ();
		// R is raised only by Acceleration, so this runs once, on the first throttle input, and the
		// clock runs down only from then.
		if(R==1)
		{
			DummyTime.SetActive(false);
			Timer.SetActive(true);
			TimeBackground.SetActive(true);
			// Reloads the full time so waiting before the first throttle costs nothing.
			RemainingTime=PlayerPrefs.GetFloat("Time");
			R=R+1;
		}

		if(R>0)
			RemainingTime -= Time.deltaTime;

		// The cast truncates toward zero, so -0.5 gives 0. Failure starts only once RemainingTime
		// reaches -1.
		int Seconds = (int)RemainingTime;
		Clock.text = "Time: " + Seconds.ToString();
		// This repeats every physics step until ForTimeUpSound zeroes timeScale about a second
		// later, which stops FixedUpdate. isAdShown keeps the ads to one.
		if (Seconds < 0)
		{
			Death=1;
			LevelCompleteValue=0;
			PlayerPrefs.SetInt("Death"+ali,Death);
			PlayerPrefs.SetInt("Complete"+ali+"Value",LevelCompleteValue);
			PlayerPrefs.SetFloat("TimeLeft"+ali,RemainingTime);

			GetComponent<AudioSource>().Stop();
			TimeUpSound.GetComponent<AudioSource>().Play();
			TimeUp.SetActive(true);
			PlayerPrefs.SetInt("Steer",0);
			Invoke("ForTimeUpSound",1f);
			Panel1.SetActive (false);

			if(isAdShown == false){
				isAdShown = true;
				AdsManager.Instance.ShowBanner ();
				AdsManager.Instance.ShowHeyzapInterstitial ();
			}
		}
	}


	public void ForTimeUpSound()
	{
		Time.timeScale =0f;
		GetComponent<AudioSource>().Stop();
	}
	void Update () 
	{
		

		// rpm/60 gives turns per second and ×360 gives degrees per second, so 120 rpm spins the
		// mesh 720° per second.
		Wheel_TFL.Rotate(Wheel_FL.rpm / 60 * 360 * Time.deltaTime, 0, 0); //this is the function of the wheels.....updating the model
		Wheel_TFR.Rotate(Wheel_FR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		Wheel_TRL.Rotate(Wheel_RL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		Wheel_TRR.Rotate(Wheel_RR.rpm / 60 * 360 * Time.deltaTime, 0, 0);

		EngineSound(); //calling of the method for the engine
	
		Blights();	//blight is a method which is restructering the light
		// Dead blocks both branches, so after a crash Escape can neither pause nor resume.
		if (Input.GetKeyDown(KeyCode.Escape)&&pause==true&&Dead==false)
		{
			resume=true;
			pause=false;
			OnPause();
		}
		else if (Input.GetKeyDown(KeyCode.Escape)&&resume==true&&Dead==false)
		{
			pause=true;
			OnResume();
			resume=false;	
		}

		// The parking box is x 18.5 to 20.75 and z -37.82 to -35.5, and the car must also be
		// stopped and not crashed. Update keeps running after timeScale is 0, so this block repeats
		// every frame while the car stays inside.
		if (transform.position.x <= 20.75f)
		{
			if (transform.position.x >= 18.5f)
			{
				if (transform.position.z <= -35.5f)
				{
					if (transform.position.z >= -37.82 && CurrentSpeed == 0 && Dead==false)
					{
						if(ali==10)
						{
							GameEnd();
						}
						else
						{
							// 17 s left shows the third panel and 12 s shows the second. Between
							// -1 and 0, no panel is shown, though the keys below still record
							// completion.
							if(RemainingTime>=15)
							{
								LevelCompletePanel3.SetActive(true);
							}
							else if(RemainingTime>=10)
							{
								LevelCompletePanel2.SetActive(true);
							}
							else if(RemainingTime>=0)
							{
								LevelCompletePanel1.SetActive(true);
							}
						}
						Death=0;
						LevelCompleteValue=1;
						PlayerPrefs.SetInt("Death"+ali,Death);
						PlayerPrefs.SetInt("Complete"+ali+"Value",LevelCompleteValue);
						PlayerPrefs.SetFloat("TimeLeft"+ali,RemainingTime+1);
						Panel1.SetActive (false);
						// Invoke counts scaled time, so the freeze lands one game second later
						// while the car can still settle.
						Invoke("OnComplete", 1f);
						if(isAdShown == false){
							isAdShown = true;
							AdsManager.Instance.ShowBanner ();
							AdsManager.Instance.ShowHeyzapInterstitial ();
						}
					}
				}	
			}
		}
	}

	/// <summary>
	/// Level 10 uses the end-game panels with the same 15 and 10 second thresholds.
	/// </summary>
	void GameEnd()
	{
		if(RemainingTime>=15)
		{
			EndGame3.SetActive(true);
		}
		else if(RemainingTime>=10)
		{
			EndGame2.SetActive(true);
		}
		else if(RemainingTime>=0)
		{
			EndGame1.SetActive(true);
		}
	}

	public void OnNext()
	{
		// Level 3 moves on to 4 and copies "Level4Time" into "Time", which Start and FixedUpdate
		// read after the scene reloads.
		PlayerPrefs.SetInt("Ali",ali+1);
		int level = ali+1;
		float LevelTime = PlayerPrefs.GetFloat ("Level" + level + "Time");
		PlayerPrefs.SetFloat("Time",LevelTime);
		Application.LoadLevel("SimpleTown");
	}
	void OnTriggerEnter(Collider Other)
	{

	}

	void OnCollisionEnter(Collision Other)
	{
		// Matching uses exact object names, so an object that is renamed or given a "(Clone)"
		// suffix will not fail the level.
		if (Other.gameObject.name == "Girl" || Other.gameObject.name == "fence_long_mesh" || Other.gameObject.name == "Wall" ||  Other.gameObject.name == "hydrant" ||Other.gameObject.name == "Bus" ||Other.gameObject.name == "FireTruck" || Other.gameObject.name == "Blue1" ||Other.gameObject.name == "Barrel" ||Other.gameObject.name == "polySurface6" ||Other.gameObject.name == "Collider" ||Other.gameObject.name == "People" ||Other.gameObject.name == "trafficlight" ||Other.gameObject.name == "dumpster" || Other.gameObject.name == "Truck")
		{
			LevelFailedPanel.SetActive(true);
			Panel1.SetActive (false);
			GetComponent<AudioSource>().PlayOneShot (music);
			Death=1;
			LevelCompleteValue=0;
			PlayerPrefs.SetInt("Death"+ali,Death);
			PlayerPrefs.SetInt("Complete"+ali+"Value",LevelCompleteValue);
			PlayerPrefs.SetFloat("TimeLeft"+ali,RemainingTime);
			// The half-second delay lets the crash sound start before UponDeath freezes time; each
			// further matching hit schedules another call.
			Invoke("UponDeath", 0.5f);
			Dead=true;
			if(isAdShown == false){
				isAdShown = true;
				AdsManager.Instance.ShowBanner ();
				AdsManager.Instance.ShowHeyzapInterstitial ();
			}
		}
	}
	void UponDeath()
	{
		// ForTimeUpSound, UponDeath and OnComplete all end play by setting timeScale to 0. Update
		// keeps running afterwards, so Escape and the parking check still react.
		Steer=0;
		PlayerPrefs.SetInt("Steer",Steer);
		Time.timeScale = 0;
		GetComponent<AudioSource>().Stop ();
	}
	void OnComplete()
	{
		PlayerPrefs.SetInt("Steer",0);
		GetComponent<AudioSource>().Stop ();
		Time.timeScale = 0;
	}
	public void Blights () 
	{	
		// In reverse without the handbrake, this forces the Right material onto the lights on
		// every frame.
		if(Down==true&&braked==false)
		{
			LeftLight.GetComponent<Renderer>().enabled = true;
			RightLight.GetComponent<Renderer>().enabled = true;		
			LeftLight.GetComponent<Renderer>().material=Right;
			RightLight.GetComponent<Renderer>().material=Right;
		}
	}

	public void Acceleration(bool flag)
	{
		// R grows on every call, whether the flag is true or false.
		R=R+1;
		check=flag;
		// With MaxTorque 50, forward torque is 20 and reverse torque is -15. A held handbrake
		// zeroes forward drive.
		if (x==true&&flag==true&&CurrentSpeed<TopSpeed&&CurrentSpeed>-MaxReverseSpeed&&braked==false)
		{
			Wheel_RR.motorTorque=MaxTorque * 0.4f;
			Wheel_RL.motorTorque=MaxTorque * 0.4f;
		}
		else if (x==false&&flag==true)
		{
			LeftLight.GetComponent<Renderer>().enabled = true;
			RightLight.GetComponent<Renderer>().enabled = true;
			Wheel_RR.motorTorque=MaxTorque * -0.3f;
			Wheel_RL.motorTorque=MaxTorque * -0.3f;   
		}
		else
		{
			Wheel_RR.motorTorque=0;
			Wheel_RL.motorTorque=0; 
		}
		// This overwrites any foot-brake torque on the rear wheels, setting it to 0 while
		// throttling or to DecreasingSpeed on release.
		if(flag==false)
		{
			Wheel_RL.brakeTorque=DecreasingSpeed;
			Wheel_RR.brakeTorque=DecreasingSpeed; 
		}
		else
		{
			Wheel_RL.brakeTorque=0;
			Wheel_RR.brakeTorque=0; 
		}
	}
	
	public void HandBrake (bool flag)
	{
		if(flag==true)
		{
			braked=true;
		}
		else
		{
			braked=false;
		}
		if (braked == true) 
		{
			// Above 1 m/s, the rear wheels lose grip and slide with the skid sound; at lower speed
			// their stiffness is set to 1.
			if (GetComponent<Rigidbody>().velocity.magnitude > 1f) 
			{
				SetSlip(SlipForwardFriction,SlipSidewayFriction);
				CarBrakes.GetComponent<AudioSource>().Play();
			}
			else SetSlip(1,1);

			// Only the front wheels are braked here; the rear wheels lose drive instead.
			Wheel_FL.brakeTorque = MaxBrakeTorque;
			Wheel_FR.brakeTorque = MaxBrakeTorque;
			Wheel_RL.motorTorque=0;
			Wheel_RR.motorTorque=0;
			LeftLight.GetComponent<Renderer>().enabled = true;
			RightLight.GetComponent<Renderer>().enabled = true;
			LeftLight.GetComponent<Renderer>().material=Left;
			RightLight.GetComponent<Renderer>().material=Left;
		} 
		else
		{
			LeftLight.GetComponent<Renderer>().enabled = false;
			RightLight.GetComponent<Renderer>().enabled = false;
			Wheel_FL.brakeTorque = 0;
            Wheel_FR.brakeTorque = 0;
            SetSlip(ForwardFriction,SidwayFriction);
			CarBrakes.GetComponent<AudioSource>().Stop();
		}
	}

	public void GearOn()
	{
		Gear = false;
		Down = true;
		x = Gear;
		GearUp.SetActive (false);
		GearDown.SetActive (true);
		// Flipping the sign of the current torque makes a held throttle push the other way at
		// once. Forward 20 becomes -20 until the next Acceleration call sets -15.
		Wheel_RL.motorTorque = Wheel_RL.motorTorque * -1;
		Wheel_RR.motorTorque = Wheel_RR.motorTorque * -1;
		LeftLight.GetComponent<Renderer>().enabled = true;
		RightLight.GetComponent<Renderer>().enabled = true;
		LeftLight.GetComponent<Renderer>().material=Right;
		RightLight.GetComponent<Renderer>().material=Right;
	}

	public void GearOff()
	{
		Gear = true;
		x = Gear;
		Down = false;
		GearDown.SetActive (false);
		GearUp.SetActive (true);
		Wheel_RL.motorTorque = Wheel_RL.motorTorque * -1;
		Wheel_RR.motorTorque = Wheel_RR.motorTorque * -1;
		LeftLight.GetComponent<Renderer>().enabled = false;
		RightLight.GetComponent<Renderer>().enabled = false;
	}

	public void BrakeApplied()
	{
		bbb=true;
		// Rear brake torque of 100 lasts only until the next Acceleration call overwrites it.
		Wheel_RL.brakeTorque = 100;
		Wheel_RR.brakeTorque = 100;
		CarBrakes.GetComponent<AudioSource>().Play();
	}

	public void BrakeExit()
	{
		bbb = false;
		// The handbrake keeps its own lights on. In reverse, Blights turns them back on.
		if(braked==false)
		{
			LeftLight.GetComponent<Renderer>().enabled = false;
			RightLight.GetComponent<Renderer>().enabled = false;
		}
		Wheel_RL.brakeTorque = 0;
		Wheel_RR.brakeTorque = 0;
		CarBrakes.GetComponent<AudioSource>().Stop();
	}

	void WheelPosition()
	{
		// Each ray runs down from the collider over radius plus suspension travel. On a hit, the
		// mesh centre sits one radius above the contact point; with radius 0.4 and ground at y 0,
		// that is y 0.4. On a miss, the mesh hangs at full suspension extension.
		if (Physics.Raycast(Wheel_RL.transform.position,-Wheel_RL.transform.up,out Hit,Wheel_RL.radius + Wheel_RL.suspensionDistance))
		{
			WheelPos = Hit.point + Wheel_RL.transform.up * Wheel_RL.radius;
		}
		else
		{
			WheelPos = Wheel_RL.transform.position - Wheel_RL.transform.up * Wheel_RL.suspensionDistance; 
		}
		Wheel_TRL.transform.position = WheelPos;
		
		if (Physics.Raycast(Wheel_FR.transform.position,-Wheel_FR.transform.up,out Hit,Wheel_FR.radius + Wheel_FR.suspensionDistance))
		{
			WheelPos = Hit.point + Wheel_FR.transform.up * Wheel_FR.radius;
		}
		else
		{
			WheelPos = Wheel_FR.transform.position - Wheel_FR.transform.up * Wheel_FR.suspensionDistance; 
		}
		Wheel_TFR.transform.position = WheelPos;
		if (Physics.Raycast(Wheel_FL.transform.position,-Wheel_FL.transform.up,out Hit,Wheel_FL.radius + Wheel_FL.suspensionDistance))
		{
			WheelPos = Hit.point + Wheel_FL.transform.up * Wheel_FL.radius;
		}
		else
		{
			WheelPos = Wheel_FL.transform.position - Wheel_FL.transform.up * Wheel_FL.suspensionDistance; 
		}
		Wheel_TFL.transform.position = WheelPos;

		if (Physics.Raycast(Wheel_RR.transform.position,-Wheel_RR.transform.up,out Hit,Wheel_RR.radius + Wheel_RR.suspensionDistance))
		{
			WheelPos = Hit.point + Wheel_RR.transform.up * Wheel_RR.radius;
		}
		else
		{
			WheelPos = Wheel_RR.transform.position - Wheel_RR.transform.up * Wheel_RR.suspensionDistance; 
		}
		Wheel_TRR.transform.position = WheelPos;
	}

	public void Restart()
	{
		// The load takes effect after this call returns, so the timeScale reset still runs. It is
		// needed because failure and completion leave time frozen.
		Application.LoadLevel("SimpleTown");
		RemainingTime=0;
		Time.timeScale = 1;
	}

	public void OnPause()
	{
		// Each pause shows the banner and interstitial, independent of isAdShown.
		Time.timeScale = 0;
		Panel2.SetActive(true);
		Panel1.SetActive(false);
		Steer=0;
		PlayerPrefs.SetInt("Steer",Steer);
		pause=false;
		resume=true;
		AdsManager.Instance.ShowBanner ();
		AdsManager.Instance.ShowHeyzapInterstitial ();
	}
	public void OnResume()
	{
		Time.timeScale = 1;
		Panel2.SetActive(false);
		Panel1.SetActive(true);
		Steer=1;
		PlayerPrefs.SetInt("Steer",Steer);
		pause=true;
		resume=false;
		AdsManager.Instance.HideBanner ();
	}
	public void OnMenu()
	{
		// "BackFromGame" is set to 1 by each of the three paths back to the "Mainn" scene.
		PlayerPrefs.SetInt("BackFromGame",1);
		Application.LoadLevel("Mainn");
		Time.timeScale = 1;
	}
	public void Back()
	{
		PlayerPrefs.SetInt("BackFromGame",1);
		Application.LoadLevel("Mainn");
		CarObject.GetComponent<MainMenu>().Play();
		PlayerPrefs.SetInt("Just",1);
	}
	public void OnBack()
	{
		// Clears "Just" and hides Panel3 without leaving the scene.
		PlayerPrefs.SetInt("Just",0);
		Panel3.SetActive(false);
	}
	public void OnBack2()
	{
		PlayerPrefs.SetInt("BackFromGame",1);
		Application.LoadLevel("Mainn");
		PlayerPrefs.SetInt("Just",1);
	}
}
