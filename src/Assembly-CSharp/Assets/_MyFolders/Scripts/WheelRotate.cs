using UnityEngine;

public class WheelRotate : MonoBehaviour {
	public GameObject WheelFront;
	public GameObject WheelRear;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayArea.mee.GameIsStarted){
			// Rotates by currentDisplaySpeed degrees per frame about local x, so the spin rate
			// scales with frame rate.
			WheelFront.gameObject.transform.Rotate(PlayerCar.mee.currentDisplaySpeed,0,0);
			WheelRear.gameObject.transform.Rotate(PlayerCar.mee.currentDisplaySpeed,0,0);
		}
	}
}
