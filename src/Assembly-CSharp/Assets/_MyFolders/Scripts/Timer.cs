/*
 * Counts down a match clock once a second while isStarted is set and ModeSelection.gameMode is
 * "onOnOne". It writes the clock to timerGui as mm:ss and calls GameManager.mee.CheckResult when
 * it reaches 0:00, starting from the minute and seconds set on the component.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public GUIText timerGui;	
	public GUITexture timerBar;
	public static Timer mee;	
	public int minute;
	public int seconds;
	public static bool isStarted;
	// Use this for initialization
	void Start () {
		timerBar.pixelInset = GameManager.scaledRect(0, 0, timerBar.gameObject.guiTexture.pixelInset.width, timerBar.gameObject.guiTexture.pixelInset.height);
		mee = this;
		InvokeRepeating("StartTimer",1,1);
		timerGui.fontSize = Screen.width/30;
		timerGui.text = "02:00";
	}
	
	void StartTimer(){
		if(isStarted && ModeSelection.gameMode == "onOnOne"){
			seconds--;
			
			// Borrows a minute: 1:00 becomes 0:59, shown as "00:59".
			if(seconds < 0){
				seconds = 59;
				minute--;
			}
			
			if(seconds <= 9){
				timerGui.text = "0"+minute+":0"+seconds;
			}
			else{
				timerGui.text = "0"+minute+":"+seconds;
			}
			
			if(minute <= 0 && seconds <= 0){				
				GameManager.mee.CheckResult();
			}			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
