/*
 * Keeps orbiting this object around the target, turning about the down axis after a rightward
 * swipe of the first touch and about the up axis otherwise.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

	double startX;
	double endX;
	double Diff;
	public Transform target;

	 void Update (){
		if(Input.touchCount >0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				startX = Input.GetTouch(0).position.x;
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				endX = Input.GetTouch(0).position.x;   
			}
			
			Diff = endX-startX;
		}
		// Diff persists across frames, so the orbit continues at 20 degrees per second even with
		// no touch, and zero picks the up axis.
		if(Diff>0)
			transform.RotateAround (target.position, Vector3.down, 20f * Time.deltaTime);
		else
			transform.RotateAround (target.position, Vector3.up, 20f * Time.deltaTime);
	}
}
