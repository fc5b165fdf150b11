using UnityEngine;

public class AICar4 : AICar {
	public static AICar4 mee;
	
	// Use this for initialization
	void Start () {
		mee = this;
	}
}
