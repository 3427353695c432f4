/*
 * Drives a four-wheeled car through Unity WheelColliders, runs a countdown clock, and shows the
 * level result. UI callbacks (Acceleration, HandBrake, GearOn/GearOff, BrakeApplied/BrakeExit) set
 * motor and brake torque and the light renderers. FixedUpdate derives a rounded speed from the
 * rear-left wheel's rpm, which EngineSound and the completion check read. Start must run first: it
 * finds UI objects by name, reads the time and level from PlayerPrefs, and moves the car onto that
 * level's start object. The "Steer" PlayerPrefs value is 1 while driving and 0 after pause, crash,
 * time-up or completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarControls : MonoBehaviour {

	public WheelCollider Wheel_FL;
	public WheelCollider Wheel_FR;
	public WheelCollider Wheel_RR;
	public WheelCollider Wheel_RL;
	
	public Transform Wheel_TFL;
	public Transform Wheel_TFR;
	public Transform Wheel_TRR;
	public Transform Wheel_TRL;
	
	public float HighSpeed = 50;
	public float HighSpeedAngle = 10;
	public float LowSpeedAngle = 2;
	public float MaxTorque = 50;
	public float LowestSteerAtSpeed = 50;
	/// <summary>
	/// Brake torque put on the rear wheels whenever Acceleration is called with false, so the car
	/// slows when the throttle is released.
	/// </summary>
	private float DecreasingSpeed = 20;
	public float TopSpeed=150;
	public float MaxReverseSpeed=50;
	
	/// <summary>
	/// Brake torque put on the front wheels while the handbrake is held.
	/// </summary>
	private float MaxBrakeTorque = 50;
	
	int i;
	/// <summary>
	/// Index of the next waypoint in Obj and ALI. It starts at 1 because Start already makes ALI[0]
	/// current.
	/// </summary>
	int j=1;
	int Steer;
	int I;
	/// <summary>
	/// Counts Acceleration calls. While it is 0 the countdown does not run.
	/// </summary>
	int R;
	
	public GameObject WinTag;

	private float CurrentAngle;
	private float CurrentSpeed;
	private float ForwardFriction;
	private float SidwayFriction;
	private float SlipForwardFriction;
	private float SlipSidewayFriction;
	public Texture tex;
	public Texture tex1;
	/// <summary>
	/// True in forward gear and false in reverse. Acceleration reads it to choose the sign of the
	/// torque.
	/// </summary>
	public bool x;
	public bool braked;
	public bool check;
	public bool Gear;
	public bool Down;
	public bool bbb;
	public bool T;
	public bool Dead;
	
	public GameObject GearDown;
	public GameObject GearUp;

	public GameObject LeftLight;
	public GameObject RightLight;
	
	RaycastHit Hit;
	Vector3 WheelPos;
	Vector3 rgd;

	public WheelCollider Temp1;
	public WheelCollider Temp2;
	
	/// <summary>
	/// EngineSound reads these as the top speed of each gear, in order.
	/// </summary>
	public int[] GearRatio;
	
	public Material Right;
	public Material Left;
	private float RemainingTime;
	
	public Text Clock, Score, Test, DummyClock;
	
	public GameObject WT;
	
	public Transform[] ALI;
	
	public Transform Current, Next;
	
	public bool[] Obj;
	
	public CarController cc;
	
	public GameObject Panel2,Panel1,Panel3;

	public AudioClip Skid;
	public GameObject LevelFailedPanel;
	public GameObject LevelCompletePanel;
	
	string S;
	GameObject wintag;
	GameObject Star1;
	GameObject Star2;
	GameObject Star3;
	
	public GameObject Logo;
	public GameObject Buttons;
	public GameObject TimeUp;
	GameObject Timer;
	GameObject TimeBackground,DummyTime;
	GameObject Fence;
	 
	public  	int Just;
	
	public GameObject CarBrakes;
	
	void Start () {	
		// GameObject.Find returns only active objects, so these lookups must come before the block
		// below hides them.
		LevelFailedPanel=GameObject.Find("LevelFailed");
		LevelCompletePanel=GameObject.Find("LevelComplete");
		wintag=GameObject.Find("WinTag");
		Panel3=GameObject.Find("Panel3");
		Panel1=GameObject.Find("Panel");
		Panel2=GameObject.Find("PauseMenu");
		Logo=GameObject.Find("Logo");
		Buttons=GameObject.Find("Buttons");
		Timer=GameObject.Find("Time");
		

		{
			Panel1.SetActive(true);
			Panel2.SetActive(false);
			Panel3.SetActive(false);
			Logo.SetActive(false);
			Buttons.SetActive(false);
			Timer.SetActive(false);
			GearUp.SetActive(true);
			GearDown.SetActive(false);
			LevelFailedPanel.SetActive(false);
			LevelCompletePanel.SetActive(false);
		}
		TimeBackground=GameObject.Find("TimeBackground");
		DummyTime=GameObject.Find("DummyTime");
		RemainingTime=PlayerPrefs.GetFloat("Time");
		DummyClock.text="Time:"+(RemainingTime-1);
		Steer=1;
		PlayerPrefs.SetInt("Steer",Steer);
		CarBrakes=GameObject.Find("CarBrakes");
		audio.Play();
		// Lowers the centre of mass and moves it forward in the body's local space.
		rgd = new Vector3(0,-0.25f,0.5f);
		rigidbody.centerOfMass = rgd;
		
		
		x = true;
		RightLight.renderer.enabled = false;
		LeftLight.renderer.enabled = false;
		SetValues();
		// ALI needs at least two entries.
		Current=ALI[0];
		Next=ALI[1];
		
		Clock.text="Time:50";
		
		WT.SetActive(false);
		Obj[0]=false;
		
		
		AudioListener.volume=1;
		// The "Ali" value picks the scene object "CargoTransform" plus that number. The car copies
		// its pose and scale, so that object must exist.
		int level=PlayerPrefs.GetInt("Ali");
		Time.timeScale=1;
		
		Dead=false;
		
		GameObject Cargo=GameObject.Find("CargoTransform"+level);
		
		transform.rotation=Cargo.transform.rotation;
		transform.position=Cargo.transform.position;
		transform.localScale=Cargo.transform.localScale;
		
	}
	
	void SetValues()
	{
		ForwardFriction = Wheel_RL.forwardFriction.stiffness;
		SidwayFriction = Wheel_RL.sidewaysFriction.stiffness;
		
		SlipForwardFriction = 0.04f;
		SlipSidewayFriction = 0.08f;
	}
	/// <summary>
	/// WheelFrictionCurve is a struct, so the changed copy must be assigned back to each wheel
	/// before it takes effect. Forward stiffness comes from rear-left's curve and is applied to
	/// both rear wheels.
	/// </summary>
	void SetSlip(float CurrentForwardFriction, float CurrentSidewayFriction)
	{
		WheelFrictionCurve wheelFriction = Wheel_RL.forwardFriction;
		wheelFriction.stiffness = CurrentForwardFriction;
		Wheel_RL.forwardFriction = wheelFriction;
		Wheel_RR.forwardFriction = wheelFriction;
		
		// Both rear wheels share one sideways curve: rear-right's sideways curve with its stiffness
		// set to CurrentSidewayFriction.
		WheelFrictionCurve wheelFriction2 = Wheel_RR.sidewaysFriction;
		wheelFriction2.stiffness = CurrentSidewayFriction;
		
		Wheel_RL.sidewaysFriction = wheelFriction2;
		Wheel_RR.sidewaysFriction = wheelFriction2;
		
	}
	/// <summary>
	/// Example with GearRatio {20,40,60}: at speed 30 the loop stops at i=1 and pitch =
	/// (30-20)/(40-20)+1 = 1.5. At 70 it stops at i=2 and pitch = (70-40)/20+1 = 2.5.
	/// </summary>
	void EngineSound(){
		// Leaves the field i at the first gear threshold above the current speed, or at the last
		// one when the speed is at or past it.
		for (i = 0; i < GearRatio.Length - 1; i++)
		{
			if(GearRatio[i] > CurrentSpeed)
			{
				break;
			}
		}
		float LowerGearMax = 0;
		float CurrentGearMax = 0;
		if(i == 0)
		{
			LowerGearMax = 0;
		}
		else
		{
			LowerGearMax = GearRatio[i-1];
		}
		
		CurrentGearMax = GearRatio[i];
		
		float EnginePitch = ((CurrentSpeed-LowerGearMax)/(CurrentGearMax-LowerGearMax))+1;
		
		// Reverse torque gives a flat pitch of 1. Otherwise a rounded speed of exactly 0 gives
		// 0.5.
		if(Wheel_RL.motorTorque < 0)
		{
			EnginePitch = 1;
		}else{ if(CurrentSpeed==0)
		{
			EnginePitch=0.5f;
		}
		
			}
		
		audio.pitch = EnginePitch;
	}
	/// <summary>
	/// Only switches the lights on. BrakeExit switches them off.
	/// </summary>
	void BrakeLight()
	{
		if(bbb)
		{
			LeftLight.renderer.enabled = true;
			RightLight.renderer.enabled = true;
			LeftLight.renderer.material = Left;
			RightLight.renderer.material = Left;
		}
	}
	void FixedUpdate () {
			
			// Example: radius 0.5 and 500 rpm give 6*0.5*500*60/1000 = 90. Negative rpm gives a
			// negative speed, and rounding makes anything under 0.5 read as 0.
			CurrentSpeed = 2 * 3 * Wheel_RL.radius * Wheel_RL.rpm * 60/1000;
			CurrentSpeed=Mathf.Round(CurrentSpeed);
			WheelPosition();
			
			#region Turn The Vehicle
			
			float SpeedRatio = rigidbody.velocity.magnitude/LowestSteerAtSpeed;
			
			// Lerp clamps SpeedRatio to 0..1, so the angle stays at HighSpeedAngle at or above
			// LowestSteerAtSpeed. Example: 25/50 gives 0.5, which gives 6 with the defaults 2 and
			// 10.
			CurrentAngle = Mathf.Lerp(LowSpeedAngle,HighSpeedAngle,SpeedRatio);
			
			#endregion
			#region Car Brake Light

			BrakeLight();
			
			#endregion
			// R is counted up by Acceleration. At the first throttle call the live clock replaces
			// the dummy one, and the time is reloaded from PlayerPrefs. The R++ keeps this block
			// to a single run. Before it the clock does not run.
			if(R==1)
			{
				DummyTime.SetActive(false);
				Timer.SetActive(true);
				TimeBackground.SetActive(true);
				RemainingTime=PlayerPrefs.GetFloat("Time");
				R++;
			}
			
			if(R>0)
				RemainingTime-=Time.deltaTime;
			int Seconds=(int)RemainingTime;
			Clock.text="Time: "+Seconds.ToString();
					
			// The int cast truncates, so time is up once RemainingTime drops below 1. A timeScale
			// of 0 stops further FixedUpdate steps.
			if(Seconds==0)
			{
				TimeUp.SetActive(true);
				PlayerPrefs.SetInt("Steer",0);
				Time.timeScale=0;
				Panel1.SetActive(false);
			}
	}
	
	void Update () {
		// Turns rpm into degrees for this frame. Example: 120 rpm over 0.02 s gives 2*360*0.02 =
		// 14.4 degrees.
		Wheel_TFL.Rotate(Wheel_FL.rpm/60*360*Time.deltaTime,0,0);
		Wheel_TFR.Rotate(Wheel_FR.rpm/60*360*Time.deltaTime,0,0);
		Wheel_TRL.Rotate(Wheel_RL.rpm/60*360*Time.deltaTime,0,0);
		Wheel_TRR.Rotate(Wheel_RR.rpm/60*360*Time.deltaTime,0,0);
		
		EngineSound();
		Blights();
		
		// Here pause being true means the game is running. Dead blocks the toggle after a crash,
		// while the level-failed panel is up.
		if(Input.GetKeyDown(KeyCode.Escape)&&pause&&!Dead)
		{
			resume=true;
			pause=false;
			OnPause();
		}
		
		else if(Input.GetKeyDown(KeyCode.Escape)&&resume&&!Dead)
		{
			pause=true;
			OnResume();
		 	resume=false;
		}
		 
		// Completion needs the car inside x 20..22 with a rounded speed of 0, and not crashed.
		if(transform.position.x<=22 && transform.position.x>=20 && CurrentSpeed==0 && !Dead )
		{
			LevelCompletePanel.SetActive(true);
			Panel1.SetActive(false);
			// The one-second delay lets the panel appear before OnComplete freezes time.
			Invoke("OnComplete",1);
		} 
	
		
	}
	public void UnlockStars()
	{
	}
	void OnTriggerEnter(Collider Other)
	{
		// Every trigger except the two side triggers counts as the next waypoint. j stops at
		// Obj.Length, so ALI must be at least as long as Obj.
		if(Other.gameObject.name!="SideLeft"&&Other.gameObject.name!="SideRight")
		{
			if(j<Obj.Length && !Obj[j])
			{
				Obj[j]=true;
				Current=ALI[j];
				j++;
				
			}
			
		}
	}
	/// <summary>
	/// Obstacles are matched by exact object name. Dead is set at once, so Escape and the
	/// completion check stay blocked during the one-second delay before UponDeath freezes time.
	/// </summary>
	void OnCollisionEnter(Collision Other){
		if(Other.gameObject.name == "Girl"||Other.gameObject.name=="fence_long_mesh" || Other.gameObject.name=="Wall" || Other.gameObject.name == "hydrant" || Other.gameObject.name == "Bus" || Other.gameObject.name == "FireTruck"  || Other.gameObject.name == "Blue1" || Other.gameObject.name == "Barrel" || Other.gameObject.name == "polySurface6"|| Other.gameObject.name == "Collider" || Other.gameObject.name == "People" || Other.gameObject.name == "trafficlight" || Other.gameObject.name == "dumpster" || Other.gameObject.name == "Truck")
		{
			LevelFailedPanel.SetActive(true);
			Panel1.SetActive(false);
			audio.PlayOneShot(music);
			Invoke("UponDeath",1);
			Dead=true;
		}
	}
	void UponDeath()
	{
		
		Steer=0;
		PlayerPrefs.SetInt("Steer",Steer);
		Time.timeScale=0;
		audio.Stop();
		
	}
	void OnComplete()
	{
		PlayerPrefs.SetInt("Steer",0);
		audio.Stop();
		Time.timeScale=0;
	}
	
	/// <summary>
	/// Update calls this every frame, so in reverse, with the handbrake off, the reverse lights
	/// come back even after BrakeExit hides them.
	/// </summary>
	public void Blights()
	{
		if(Down&&!braked)
		{
			LeftLight.renderer.enabled = true;
			RightLight.renderer.enabled = true;
			LeftLight.renderer.material = Right;
			RightLight.renderer.material = Right;
		}
	
	}
	

	/// <summary>
	/// flag is true while the throttle is held and false on release. Example with MaxTorque 50:
	/// forward gives 20 on each rear wheel, within TopSpeed and MaxReverseSpeed and with the
	/// handbrake off. Reverse gives -15, with no speed cap.
	/// </summary>
	public void Acceleration(bool flag)
	{
		R++;
		check = flag;	
		if(x && flag && CurrentSpeed < TopSpeed && CurrentSpeed> -MaxReverseSpeed && !braked)
		{
			 	Wheel_RR.motorTorque =  (MaxTorque*0.4f);
				Wheel_RL.motorTorque =  (MaxTorque*0.4f);
			 
		}
		else if(x != true && flag)
		{
			LeftLight.renderer.enabled = true;
			RightLight.renderer.enabled = true;
			
			 Wheel_RR.motorTorque =  (MaxTorque*-0.3f);
			 Wheel_RL.motorTorque =  (MaxTorque*-0.3f);
		
		}
		else
		{
			 Wheel_RR.motorTorque = 0;
			 Wheel_RL.motorTorque = 0;
		}
		if(flag == false)
		{
			 
			 Wheel_RL.brakeTorque = DecreasingSpeed;
			 Wheel_RR.brakeTorque = DecreasingSpeed;
		}
		else
		{
		
			 // Pressing the throttle also clears rear brake torque set by BrakeApplied.
			 Wheel_RL.brakeTorque = 0;
			 Wheel_RR.brakeTorque = 0;
			
		}
	}
	
	public void HandBrake(bool flag)
	{
		 
		
		if(flag)
		{
			braked = true;
			
		}
		else
		{
			braked = false;
		}
		if(braked)
		{
			 
		// Above 1 unit/s the rear wheels lose grip and the skid sound plays. Nearly stopped,
		// stiffness is set to 1.
		if(rigidbody.velocity.magnitude > 1)
			{
				SetSlip(SlipForwardFriction, SlipSidewayFriction);
			CarBrakes.audio.Play();
			}
			else
			{
				SetSlip(1,1);
			}
			 Wheel_FL.brakeTorque = MaxBrakeTorque;
			 Wheel_FR.brakeTorque = MaxBrakeTorque;
			 
			  Wheel_RL.motorTorque = 0;
			  Wheel_RR.motorTorque = 0;
			  
			   LeftLight.renderer.enabled = true;
			RightLight.renderer.enabled = true;
			LeftLight.renderer.material = Left;
			RightLight.renderer.material = Left;
		}
		
		else
		{
			LeftLight.renderer.enabled = false;
			RightLight.renderer.enabled = false;
			
			 Wheel_FL.brakeTorque = 0;
			 Wheel_FR.brakeTorque = 0;
			// Restores the rear stiffness cached by SetValues, so Start must have run.
			SetSlip(ForwardFriction,SidwayFriction);
			CarBrakes.audio.Stop();
		}
	}
	/// <summary>
	/// Switches to reverse. Flipping the sign of the current rear torque reverses the push at once,
	/// without waiting for the next Acceleration call.
	/// </summary>
	public void GearOn()
	{
		 
		Gear = false;
		Down=true;
		x = Gear;
		GearUp.SetActive(false);
		GearDown.SetActive(true);
		Wheel_RL.motorTorque *=-1;
		Wheel_RR.motorTorque *=-1;
		LeftLight.renderer.enabled = true;
		RightLight.renderer.enabled = true;
		LeftLight.renderer.material = Right;
		RightLight.renderer.material = Right;
	}
	/// <summary>
	/// Mirrors GearOn for forward gear and hides the lights.
	/// </summary>
	public void GearOff()
	{
		
		Gear = true;
		x = Gear;
		Down=false;
		GearDown.SetActive(false);
		GearUp.SetActive(true);
		Wheel_RL.motorTorque *=-1;
		Wheel_RR.motorTorque *=-1;
		LeftLight.renderer.enabled = false;
		RightLight.renderer.enabled = false;
		
		 
		
	}
	public void BrakeApplied() {
		bbb=true;
		
        // The next Acceleration call overwrites this rear brake torque with 0 or DecreasingSpeed.
        Wheel_RL.brakeTorque = 100;
        Wheel_RR.brakeTorque = 100;
        
        CarBrakes.audio.Play();
     
    }
 
    public void BrakeExit() {
		bbb=false;
		// The handbrake keeps its own lights on. In reverse, Blights turns them back on.
		if(!braked)
		{
			LeftLight.renderer.enabled = false;
			RightLight.renderer.enabled = false;
		}
		
        Wheel_RL.brakeTorque = 0;
        Wheel_RR.brakeTorque = 0;
        CarBrakes.audio.Stop();
    }

	/// <summary>
	/// Each wheel casts down by its radius plus suspension distance. On a hit the mesh centre sits
	/// one radius above the contact point. Otherwise it sits at full suspension extension. Hit and
	/// WheelPos are reused for each wheel.
	/// </summary>
	void WheelPosition()
	{
		if(Physics.Raycast(Wheel_RL.transform.position,-Wheel_RL.transform.up,out Hit,Wheel_RL.radius + Wheel_RL.suspensionDistance))
		{
			WheelPos = Hit.point + Wheel_RL.transform.up*Wheel_RL.radius;
		}
		else
		{
			WheelPos = Wheel_RL.transform.position - Wheel_RL.transform.up *Wheel_RL.suspensionDistance;
		}
		Wheel_TRL.transform.position = WheelPos;
		
		if(Physics.Raycast(Wheel_FR.transform.position,-Wheel_FR.transform.up,out Hit,Wheel_FR.radius + Wheel_FR.suspensionDistance))
		{
			WheelPos = Hit.point + Wheel_FR.transform.up*Wheel_FR.radius;
		}
		else
		{
			WheelPos = Wheel_FR.transform.position - Wheel_FR.transform.up *Wheel_FR.suspensionDistance;
		}
		Wheel_TFR.transform.position = WheelPos;
		
		if(Physics.Raycast(Wheel_FL.transform.position,-Wheel_FL.transform.up,out Hit,Wheel_FL.radius + Wheel_FL.suspensionDistance))
		{
			WheelPos = Hit.point + Wheel_FL.transform.up*Wheel_FL.radius;
		}
		else
		{
			WheelPos = Wheel_FL.transform.position - Wheel_FL.transform.up *Wheel_FL.suspensionDistance;
		}
		Wheel_TFL.transform.position = WheelPos;
		
		if(Physics.Raycast(Wheel_RR.transform.position,-Wheel_RR.transform.up,out Hit,Wheel_RR.radius + Wheel_RR.suspensionDistance))
		{
			WheelPos = Hit.point + Wheel_RR.transform.up*Wheel_RR.radius;
		}
		else
		{
			WheelPos = Wheel_RR.transform.position - Wheel_RR.transform.up *Wheel_RR.suspensionDistance;
		}
		Wheel_TRR.transform.position = WheelPos;
	}
	
	
//START OF GUI
	public bool pause=true;
	/// <summary>
	/// timeScale is reset because pause or the end of a level leave it at 0.
	/// </summary>
	public void Restart(){
		Application.LoadLevel("SimpleTown");
		 RemainingTime=0;
		Time.timeScale=1;
	}
	/// <summary>
	/// Sets pause and resume itself, so a pause from a UI button leaves the Escape toggle in the
	/// right state.
	/// </summary>
	public void OnPause(){
	 
		
		Time.timeScale=0;
		Panel2.SetActive(true);
		Panel1.SetActive(false);
		Steer=0;
		PlayerPrefs.SetInt("Steer",Steer);
		pause=false;
		resume=true;
	
	}
	public void OnResume(){
		
		Time.timeScale=1;
	
		Panel2.SetActive(false);
		Panel1.SetActive(true);
		Steer=1;
		PlayerPrefs.SetInt("Steer",Steer);
		pause=true;
		resume=false;
	}
	public void OnMenu(){
		Application.LoadLevel("Mainn");
		Time.timeScale=1;
	}
	public void Back()
	{
		Application.LoadLevel("Mainn");
		// Stores 1 under "Just". OnBack clears it to 0.
		PlayerPrefs.SetInt("Just",1);
	}
//END OF GUI

	public AudioClip music;

 	public static int TimeLeft;
	
	
	
	public void OnBack()
	{
		PlayerPrefs.SetInt("Just",0);
		Panel3.SetActive(false);
	}
	int LevelNumber;
	int LevelName;
	
	
	public bool resume;
	public void OnBack2()
	{
		Application.LoadLevel("Mainn");
		PlayerPrefs.SetInt("Just",1);
		
	}
}
