/*
 * Spins this object each frame by xSpeed, ySpeed and zSpeed degrees per second about its own axes.
 */
using UnityEngine;

public class RotateCar : MonoBehaviour {


	
	public float xSpeed; 
	public float ySpeed;
	public float zSpeed;
	
	
	
	
	void Start () {
		
	}
	
	void Update () {

		
		transform.Rotate (Time.deltaTime * xSpeed, Time.deltaTime * ySpeed, Time.deltaTime * zSpeed);
	}
}
