using UnityEngine;

public class AICar2 : AICar {
	public static AICar2 mee;
	
	// Use this for initialization
	void Start () {
		mee = this;
	}
}
