using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public static GameManager mee;
	
	// Use this for initialization
	void Start () {
		mee = this;
	}
	
	// the one-on-one clock ran out: the player has outlasted the chase car
	public void CheckResult () {
		Timer.isStarted = false;
		Application.LoadLevel("Gameover");
	}
	
	public static Rect scaledRect (float x, float y, float width, float height)
	{
		return PlayArea.scaledRect(x, y, width, height);
	}
}
