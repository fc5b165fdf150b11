/*
 * Runs the title screen. It slides the title pieces and a tap-to-continue object in, then waits
 * for a tap on that object. On a tap it plays the reverse animation and loads the Menu scene one
 * second later. Start records every start position before any tween moves it, so menuBackTween can
 * restore them. On first launch Start also seeds two PlayerPrefs settings.
 */
using UnityEngine;

public class MenuIntro : MonoBehaviour {
	public GameObject titleFreeway;
	public GameObject titleTR;
	public  GameObject titleStrip,Bg;
	private  Vector3 titleFreewayPos;
	private  Vector3 titleFreeWayPrePos;
	private  Vector3 titleTRPos;
	private  Vector3 titleTRPrePos;
	private  Vector3 titleStripPos;
	private  Vector3 titleStripPrePos;
	public GUITexture BgTexture;
	public GameObject tapTopContinue;
	private Vector3 tapPos;
	private Vector3 tapPrePos;
	public static bool showHelp;
	// Use this for initialization
	void Start () {
		// Static, so the value outlives the scene load and other scenes can read it.
		showHelp=true;
		BgTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		titleFreewayPos = new Vector3(-4.19f,3.61f,-2.57f);
		// Recorded before menuTween runs. menuBackTween slides the object back to this x.
		titleFreeWayPrePos = titleFreeway.transform.position;
		titleTRPos = new Vector3(-1.86f,2.52f,-3f);
		titleTRPrePos = titleTR.transform.position;
		titleStripPos = new Vector3(11.8f,5.39f,1f);
		titleStripPrePos = titleStrip.transform.position;
		tapPos = new Vector3(0.5f,-2.5f,-1.98f);
		tapPrePos = tapTopContinue.transform.position;

		// Written only when the key is missing, so a choice the player already saved is kept.
		if(!PlayerPrefs.HasKey("controllerInput")){
			PlayerPrefs.SetString("controllerInput","tilt");
		}
		
		menuTween();
		if(!PlayerPrefs.HasKey("TutorialMode")){
			PlayerPrefs.SetInt("TutorialMode",0);
		}

	}
	
	void menuTween(){
		iTween.FadeTo(BgTexture.gameObject,iTween.Hash("alpha",1f,"time",0.5f,"delay",0,"easetype","linear"));

		iTween.MoveTo(titleFreeway.gameObject,iTween.Hash("x",titleFreewayPos.x,"time",0.8f,"delay",0.7,"easetype","easeOutExpo"));
		iTween.MoveTo(titleTR.gameObject,iTween.Hash("x",titleTRPos.x,"time",0.8f,"delay",0.7,"easetype","easeOutExpo"));
		// The tap object starts moving at 1.5 s and lands at about 2.3 s. The titles finish
		// earlier, at 1.5 s.
		iTween.MoveTo(tapTopContinue.gameObject,iTween.Hash("x",tapPos.x,"time",0.8f,"delay",1.5f,"easetype","easeOutExpo"));
		iTween.FadeTo(titleStrip.gameObject,iTween.Hash("alpha",1f,"time",0.8f,"delay",0,"easetype","linear"));
		
	}
	
	void menuBackTween(){
		iTween.FadeTo(BgTexture.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",0.5,"easetype","linear"));

		iTween.MoveTo(titleFreeway.gameObject,iTween.Hash("x",titleFreeWayPrePos.x,"time",0.8f,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(titleTR.gameObject,iTween.Hash("x",titleTRPrePos.x,"time",0.8f,"delay",0,"easetype","easeOutExpo"));		
		iTween.MoveTo(tapTopContinue.gameObject,iTween.Hash("x",tapPrePos.x,"time",0.8f,"delay",0,"easetype","easeOutExpo"));
		iTween.FadeTo(titleStrip.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",0,"easetype","linear"));
	}
	
	private void LoadNextPage(){
		Application.LoadLevel("Menu");
	}


	void Update(){
		Ray ray =Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit)){
			if(hit.collider.name=="taptocontinue")
			{				

				if(Input.GetMouseButtonDown(0))
				{
					menuBackTween();
					// One second matches the longest back tween: the background fade waits 0.5 s
					// and then lasts 0.5 s.
					Invoke("LoadNextPage",1);
				}
			}

		}
	}
}
