using UnityEngine;

public class AICar5 : AICar {
	public static AICar5 mee;
	
	// Use this for initialization
	void Start () {
		mee = this;
	}
}
