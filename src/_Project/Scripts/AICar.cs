using UnityEngine;

// what the traffic cars and the chase car share
public class AICar : MonoBehaviour {
	
	// out on the road
	public bool isActive {
		get { return gameObject.activeInHierarchy; }
	}
	
	// hitting the player ends the run
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Player") {
			HudText.mee.DecreaseHealth(1f);
		}
	}
}
