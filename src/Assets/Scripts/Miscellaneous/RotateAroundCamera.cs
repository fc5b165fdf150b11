using UnityEngine;

public class RotateAroundCamera : MonoBehaviour {

	public Transform target; 
	
	void Start () {
	
	}
	
	/// <summary>
	/// Orbits the target around world up at 10 degrees per second.
	/// </summary>
	void Update () {
		//10 is the speed at which u want to rotate the camera
		transform.RotateAround(target.position, Vector3.up, 10 * Time.deltaTime);

	}
}
