/*
 * Spins this object about its x axis at the inspector speed, in degrees per second.
 */
using UnityEngine;

public class RotateObjectMenu : MonoBehaviour {

	public float speed;
	void Start () {
	
	}
	
	
	void Update () {
	
		transform.Rotate(Time.deltaTime*speed,0,0);
	}
}
