using UnityEngine;

public class AICar3 : AICar {
	public static AICar3 mee;
	
	// Use this for initialization
	void Start () {
		mee = this;
	}
}
