using UnityEngine;

public class CarCamera : MonoBehaviour {
	
	public Transform Car; //Transform of the car to follow
	public float distance = 6.4f; 
	public float height = 1.4f;
	public float RotationDamping = 3.0f; 
	public float HeightDamping = 2.0f;
	public float ZoomRatio = 0.5f;
	public float DefaultFov = 60.0f;
	
	private Vector3 RotationVector; 
	private Vector3 LocalVelocity;
	
	GameObject Level1;
	GameObject Level2;
	GameObject Level7;
	GameObject Level8;
	GameObject Level9;
	GameObject Level10;
	
	GameObject Level3;
	GameObject Level4;
	GameObject Level5;
	GameObject Level6;
	// Use this for initialization
	void Start () {
		Level1 = GameObject.Find ("Level1");
		Level2 = GameObject.Find ("Level2");
		Level3 = GameObject.Find ("Level3");
		Level4 = GameObject.Find ("Level4");
		Level5 = GameObject.Find ("Level5");
		Level6 = GameObject.Find ("Level6");
		Level7 = GameObject.Find ("Level7");
		Level8 = GameObject.Find ("Level8");
		Level9 = GameObject.Find ("Level9");
		Level10 = GameObject.Find ("Level10");
		int ali = PlayerPrefs.GetInt ("Ali");

		// Only the level whose number matches Ali stays active; if Ali is outside 1–10, such as 0
		// when the key is missing, all ten are hidden.
		if (ali != 1) {
			Level1.SetActive(false);
		}
		if (ali != 2) {
			Level2.SetActive(false);
		}
		if (ali != 3) {
			Level3.SetActive(false);
		}
		if (ali != 4) {
			Level4.SetActive(false);
		}
		if (ali != 5) {
			Level5.SetActive(false);
		}
		if (ali != 6) {
			Level6.SetActive(false);
		}
		if (ali != 7) {
			Level7.SetActive(false);
		}
		if (ali != 8) {
			Level8.SetActive(false);
		}
		if (ali != 9) {
			Level9.SetActive(false);
		}
		if (ali != 10) {
			Level10.SetActive(false);
		}
	}
	
	/// <summary>
	/// Runs after Update so the camera follows the car's position for this frame.
	/// </summary>
	void LateUpdate()
	{
		float wantedRotationAngle = Car.eulerAngles.y; //Where camera should be
		float wantedHeight = Car.position.y + height ; //Where camera should be
		
		float currentRotationAngle = transform.eulerAngles.y; //Where the camera is
		float currentHeight =transform.position .y; //Where the camera is
		
		//Lerp the camera to wanted position
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle,
            wantedRotationAngle,
            RotationDamping*Time.deltaTime);
		// Damping times deltaTime is the share of the gap closed per frame; HeightDamping 2 at 60
		// fps closes about 3 percent.
		currentHeight = Mathf.Lerp (currentHeight , wantedHeight,HeightDamping*Time.deltaTime);
		
		// Convert the angle into a rotation
		var CurrentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
      	// distance meters behind the Car
		transform.position = Car.position;
		transform.position -= CurrentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		
		//Look at the Car
		transform.LookAt (Car);
	}
	
	void FixedUpdate()
	{
		//Calculate CameraFieldOfView for more speed feeling
		var localVelocity = Car.rigidbody.velocity.magnitude;
		// In FixedUpdate deltaTime is the fixed step: at 0.02 s, 20 m/s and ZoomRatio 0.5 give 60
		// + 0.2 degrees.
		camera.fieldOfView = DefaultFov + localVelocity * ZoomRatio * Time.deltaTime;
		
	}
	
}
