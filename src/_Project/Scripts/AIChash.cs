using UnityEngine;

// the chase car of the one-on-one mode
public class AIChash : AICar {
	// set by PlayerCar from its speed: closing in when the player is slow, dropping back when fast
	public static float accelSpeed;
	
	// Update is called once per frame
	void Update () {
		if (PlayArea.mee.GameIsStarted) {
			transform.Translate(Vector3.forward * accelSpeed * Time.deltaTime);
		}
	}
}
