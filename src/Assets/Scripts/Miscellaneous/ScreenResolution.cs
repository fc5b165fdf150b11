/*
 * Drives the main menu. Start records where each button sits, sets the on-screen target x values,
 * loads the saved money into the hidden Score text, resizes every child GUITexture to the screen
 * width and slides the buttons in. Pressing over a button shrinks it, and releasing runs its
 * action. The play, settings and store buttons first slide the menu out, both here and through
 * Menu.mee, then load their scene one second later through Invoke. The resize math turns each
 * inset into a rect scaled by screen width and centered on its transform.
 */
using UnityEngine;

public class ScreenResolution : MonoBehaviour {



	/// <summary>
	/// Start fills this from the active GUITextures on this object and its children, replacing any
	/// inspector value.
	/// </summary>
	public GUITexture[] allTextures;
	
	public GUITexture playBtn, settingsBtn, moregamesBtn, AchBtn, lbBtn, RemoveadsBtn, RateusBtn, GoogleBtn, storeBtn, Title;
	
	/// <summary>
	/// The Pos fields hold the viewport targets set in Start; the PrePos fields hold where each
	/// button sat before the intro, so menuBackTween can send it back.
	/// </summary>
	Vector3 playBtnPos, playBtnPrePos;
	Vector3 settingsBtnPos,  moregamesBtnPos, AchBtnPos, lbBtnPos, RemoveadsBtnPos, RateusBtnPos, GoogleBtnPos;
	Vector3 settingsBtnPrePos, storeBtnPos, storeBtnPrePos,  moregamesBtnPrePos,AchBtnPrePos, lbBtnPrePos, RemoveadsBtnPrePos, RateusBtnPrePos, GoogleBtnPrePos;

	public GUIText Score;

	/// <summary>
	/// Intermediate results of buttoncalculations, overwritten for each texture in
	/// resolutionIndependent.
	/// </summary>
	float xval,xdashval,ydashval,zval;

	public AudioClip BtnSound;
	
	// Use this for initialization
	void Start () {

		gameConfigs.mee.runActions(gameConfigs.MENU_page);
		playBtnPos = new Vector3(0.7f, 0.6f, 1f);
		settingsBtnPos =  new Vector3(0.7f, 0.5f, 1f);
		moregamesBtnPos =  new Vector3(0.7f, 0.4f, 1f);
		AchBtnPos =  new Vector3(0.7f, 0.3f, 1f);
		lbBtnPos =  new Vector3(0.7f, 0.2f, 1f);
		RemoveadsBtnPos =  new Vector3(0.15f, 0.08f, 1f);
		RateusBtnPos =  new Vector3(0.85f, 0.08f, 1f);
		GoogleBtnPos =  new Vector3(0.15f, 0.2f, 1f);
		storeBtnPos =  new Vector3(0.82f, 0.285f, 1f);
		
		// These starting positions must be read before menuTween moves anything.
		playBtnPrePos = playBtn.transform.position;
		settingsBtnPrePos = settingsBtn.transform.position;
		moregamesBtnPrePos = moregamesBtn.transform.position;
		AchBtnPrePos = AchBtn.transform.position;
		lbBtnPrePos = lbBtn.transform.position;
		RemoveadsBtnPrePos = RemoveadsBtn.transform.position;
		RateusBtnPrePos = RateusBtn.transform.position;
		GoogleBtnPrePos = GoogleBtn.transform.position;
		storeBtnPrePos = storeBtn.transform.position;

		// Font size follows screen width, so a screen 500 pixels wide gives 20.
		Score.fontSize = Screen.width/25;
		// Money is read as an int from PlayerPrefs; a missing key shows 0.
		Score.text = PlayerPrefs.GetInt("money").ToString();
		// A time of 0 hides the score at once; menuTween fades it back in after 1.5 seconds.
		iTween.FadeTo(Score.gameObject,iTween.Hash("alpha",0,"time",0f,"delay",0));

		// resolutionIndependent walks this array, so it must be filled before the call below.
		allTextures = gameObject.transform.GetComponentsInChildren<GUITexture>();


		resolutionIndependent();
		menuTween();


	}

	/// <summary>
	/// Slides six buttons to their target x with staggered delays of 0.5, 0.6, 0.7 and then 1
	/// second, and fades the score in last; the achievement, leaderboard and sign-in buttons are
	/// not moved.
	/// </summary>
	void menuTween(){

		iTween.MoveTo(playBtn.gameObject,iTween.Hash("x", playBtnPos.x, "time",0.8f,"delay",0.5, "easetype","easeOutExpo"));
		iTween.MoveTo(settingsBtn.gameObject,iTween.Hash("x", settingsBtnPos.x, "time",0.8f,"delay",0.6, "easetype","easeOutExpo"));
		iTween.MoveTo(moregamesBtn.gameObject,iTween.Hash("x", moregamesBtnPos.x, "time",0.8f,"delay",0.7, "easetype","easeOutExpo"));
		iTween.MoveTo(RemoveadsBtn.gameObject,iTween.Hash("x", RemoveadsBtnPos.x, "time",0.8f,"delay",1, "easetype","easeOutExpo"));
		iTween.MoveTo(RateusBtn.gameObject,iTween.Hash("x", RateusBtnPos.x, "time",0.8f,"delay",1,"easetype","easeOutExpo"));
		iTween.MoveTo(storeBtn.gameObject,iTween.Hash("x", storeBtnPos.x, "time",0.8f,"delay",1,"easetype","easeOutExpo"));

		iTween.FadeTo(Score.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",1.5f));
	}
	
	/// <summary>
	/// Reverses menuTween: fades the score out at once and returns the same six buttons to their
	/// recorded x, with the bottom and store buttons leaving last.
	/// </summary>
	void menuBackTween(){

		iTween.FadeTo(Score.gameObject,iTween.Hash("alpha",0,"time",0.2f,"delay",0f));
		
		iTween.MoveTo(playBtn.gameObject,iTween.Hash("x", playBtnPrePos.x, "time",0.8f,"delay",0.1, "easetype","easeOutExpo"));
		iTween.MoveTo(settingsBtn.gameObject,iTween.Hash("x", settingsBtnPrePos.x, "time",0.8f,"delay",0.2, "easetype","easeOutExpo"));
		iTween.MoveTo(moregamesBtn.gameObject,iTween.Hash("x", moregamesBtnPrePos.x, "time",0.8f,"delay",0.3, "easetype","easeOutExpo"));



		iTween.MoveTo(RemoveadsBtn.gameObject,iTween.Hash("x", RemoveadsBtnPrePos.x, "time",0.8f,"delay",0.6, "easetype","easeOutExpo"));
		iTween.MoveTo(RateusBtn.gameObject,iTween.Hash("x", RateusBtnPrePos.x, "time",0.8f,"delay",0.6, "easetype","easeOutExpo"));
		iTween.MoveTo(storeBtn.gameObject,iTween.Hash("x", storeBtnPrePos.x, "time",0.8f,"delay",0.6, "easetype","easeOutExpo"));

	}

	void displayScore(){
	}

	void Update () {


		// A release triggers the action through Mouseclicked, while a press below only shrinks the
		// button under the pointer.
		if (Input.GetMouseButtonUp (0)) {
			Mouseclicked (Input.mousePosition);
		}

		// Back only logs a message here.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			print("Game Quit popup");
		}

		// Each button is tested on its own, so overlapping rects would all shrink together.
		if (Input.GetMouseButtonDown (0)){

			if(playBtn.GetScreenRect().Contains(Input.mousePosition)){
				// A time of 0 scales the button instantly to 0.01 as press feedback.
				iTween.ScaleTo(playBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
			if(settingsBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(settingsBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
			
			if(moregamesBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(moregamesBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
			if(AchBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(AchBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
			if(lbBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(lbBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
			
			if(RemoveadsBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(RemoveadsBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
			
			if(RateusBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(RateusBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
			
			if(GoogleBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(GoogleBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
			
			if(storeBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(storeBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.0f,"delay",0,"easetype","spring"));
			}
		}

	}

	/// <summary>
	/// Hit tests use the release position, and every button is checked, not just the first match.
	/// </summary>
	void Mouseclicked(Vector3 pos){

		if(playBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(playBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			menuBackTween();
			Menu.mee.menuBackTween();
			// The scene switch waits one second so the exit tweens started above can play; Invoke
			// calls the method by its name.
			Invoke("LoadNextPage",1f);
			AudioSource.PlayClipAtPoint(BtnSound,GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		if(settingsBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(settingsBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			menuBackTween();
			Menu.mee.menuBackTween();
			Invoke("LoadSettings",1f);
			AudioSource.PlayClipAtPoint(BtnSound,GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		if(moregamesBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(moregamesBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			print("MoreGames Menu");
			GameConfigs2015.moreGames();

		}
		// The achievement, leaderboard and sign-in buttons only shrink and log a message.
		if(AchBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(AchBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			print("Achievement Menu");

		}
		if(lbBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(lbBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			print("LeaderBoard Menu");
		}
		
		if(RemoveadsBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(RemoveadsBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			print("no ads menu");
			// Buys the first entry of allSkus, so that list must hold at least one item.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
			
		}
		
		if(RateusBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(RateusBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			print("Rateus Menu");
			// Opens the store listing through Application.OpenURL.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.mtsgames.extrememotoxmotorextreme&hl=en");
		}
		
		if(GoogleBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(GoogleBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			print("Google Signin");
		}
		
		if(storeBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(storeBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0.0f,"delay",0,"easetype","spring"));
			menuBackTween();
			Menu.mee.menuBackTween();
			Invoke("StorePage",1f);
			AudioSource.PlayClipAtPoint(BtnSound,GameObject.FindWithTag("MainCamera").transform.position);
		}
	}

	void LoadSettings(){
		Application.LoadLevel("Settings");
	}


	void LoadNextPage(){

		// The target scene is passed through the static Loading.levelName, which must be set
		// before the Loading scene loads.
		Loading.levelName = "carSelection";
		Application.LoadLevel("Loading");
	}

	void StorePage(){

		Application.LoadLevel("Store");
	}






	


	
	// Resolution Independent
	
	void resolutionIndependent(){
		
		// Textures tagged "bg" fill the whole screen, centered on their transform; all others keep
		// their aspect ratio and scale with screen width.
		foreach(GUITexture tex in allTextures){
			
			if(tex.gameObject.tag !="bg"){
				// Passes 800 as pageres and 1280 as minscreen. The math reduces to width =
				// Screen.width × w / 800 and height = Screen.width × h / 800. For a 200x100 inset
				// on a 400-wide screen it gives xval 2, xdashval 320, ydashval 4 and zval 8, so
				// the result is 100x50.
				buttoncalculations(tex.pixelInset.width,tex.pixelInset.height,800,1280);
				
				// Negative half-size offsets center the rect on the texture's position, for
				// example -50,-25 for a 100x50 result.
				tex.pixelInset = new Rect(-(Screen.width/ydashval)/2,-(Screen.width/zval)/2,
				                          Screen.width/ydashval,Screen.width/zval);
			}
			else{
				tex.pixelInset = new Rect(-Screen.width/2,-Screen.height/2, Screen.width,Screen.height);
			}
		}	
	}
	/// <summary>
	/// Aspect ratio of the original inset.
	/// </summary>
	void xfun(float buttonwidth,float buttonheight){
		xval = buttonwidth/buttonheight;
	}
	
	/// <summary>
	/// Scales the width by minscreen/pageres, which is 1.6 with the values passed here.
	/// </summary>
	void xdashfun(float buttonwidth,float pageres, float minscreen ){
		xdashval = (buttonwidth*minscreen)/pageres;
	}
	
	/// <summary>
	/// Reads the parameter, which hides the field of the same name.
	/// </summary>
	void ydashfun(float minscreen,float xdashval){
		ydashval = minscreen/xdashval;
	}
	
	/// <summary>
	/// Needs xval and ydashval, so xfun and ydashfun must run first; with the values passed here it
	/// equals 800 divided by the height.
	/// </summary>
	void zfun(){
		zval = xval*ydashval;
	}
	
	/// <summary>
	/// Order matters, because each step reads the field the previous one wrote.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		xfun (buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	
}
