/*
 * Pulses the object's scale around startScale by adding pulseScale times a cosine of unscaled time
 * to each axis, so the pulse keeps running while Time.timeScale is zero.
 */
using UnityEngine;

public class ScaleWobble : MonoBehaviour {
	
	//Public Facing Variables
	public float pulseScale;
	public Vector3 startScale;
	public float speed =1.0f;
	
	
	// Update is called once per frame
	void Update () {
		Vector3 newScale = Vector3.one;
		
		// Example: speed 1, pulseScale 0.1 and a start of 1 give 1.1 at t=0 and 0.9 at t=π. One
		// cycle takes 2π/speed seconds.
		newScale.x = this.startScale.x + (float)(System.Math.Cos (Time.unscaledTime * this.speed) * pulseScale);
		newScale.y = this.startScale.y + (float)(System.Math.Cos (Time.unscaledTime * this.speed) * pulseScale);
		newScale.z = this.startScale.z + (float)(System.Math.Cos (Time.unscaledTime * this.speed) * pulseScale);
		
		transform.localScale = newScale;
	}
}
