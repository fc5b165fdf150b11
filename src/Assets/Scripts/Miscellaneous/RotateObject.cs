/*
 * Spins this object about its x axis at 500 degrees per second, set in Start.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	public float speed;
	
	
	void Start () {
		speed = 500;
	}
	
	void Update () {

		transform.Rotate(Time.deltaTime * speed, 0, 0);
	}
}
