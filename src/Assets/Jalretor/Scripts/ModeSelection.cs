/*
 * Drives the mode selection screen, which is built from GUITexture buttons. Start scales every
 * child texture to the screen width, slides the three mode buttons to the centre and shows the
 * saved money. Update shrinks a button while it is pressed and passes the release position to
 * MouseClicked. MouseClicked stores the chosen mode in the static gameMode, fades out through
 * BgFade and loads the next scene one second later. Escape returns to car selection in the same
 * way.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {
	/// <summary>
	/// Static, so the chosen mode can still be read after the Loading scene replaces this one.
	/// </summary>
	public static string gameMode;
	public GUITexture[] allTextures;
	public GUITexture bg;
	public GUITexture shade;
	public GUITexture endlessOwBtn;
	public GUITexture endlessTwBtn;
	public GUITexture onOnOneBtn;
    public GUITexture animalModeBtn;
	public GUITexture backBtn;
	Vector3 eOpos;
	Vector3 eOPrePos;
	Vector3 eTpos;
	Vector3 eTPrePos;
	Vector3 onePos;
	Vector3 onePrePos;
	Vector3 animalPos;
	Vector3 animalPrepos;
	/// <summary>
	/// Reference layout of 800 by 1280 that all sizes are scaled from.
	/// </summary>
	private static float customWidth=800f;
  	private static float customHeight=1280f;
	private static Rect returnRect;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;

	public GUITexture plusBar,plusAdd;
	public GUIText moneyGui;
	/// <summary>
	/// Static, so it counts visits across scene loads.
	/// </summary>
	public static int pagevisitcounter=0;
	// Use this for initialization
	void Start () {

		pagevisitcounter=pagevisitcounter+1;
		// Every third visit prints and resets the count to 0, so visits 3, 6 and 9 trigger it.
		if (pagevisitcounter == 3)
		{
           print("Show Store Popup In Mode Selection");
			pagevisitcounter=0;
		}

		Invoke("ShowAd",0.85f);
		eOPrePos = endlessOwBtn.transform.position;
		eTPrePos = endlessTwBtn.transform.position;
		onePrePos = onOnOneBtn.transform.position;
		Menu.currentPage ="ModeSelection";
		// GUITexture positions are in viewport units, so x 0.5 is the horizontal centre of the
		// screen.
		eOpos = new Vector3(0.5f,0.7f,5);
		eTpos = new Vector3(0.5f,0.5f,5);
		onePos = new Vector3(0.5f,0.3f,5);
		animalPos = new Vector3(0.64f,0.29f,5);
		bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		shade.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		// Font size follows the screen width: a width of 800 pixels gives a size of 32.
		moneyGui.fontSize = Screen.width/25;
		// GetInt returns 0 when no money has been saved.
		moneyGui.text=PlayerPrefs.GetInt("money").ToString();
		// Replaces whatever was assigned in the Inspector. GetComponentsInChildren also returns a
		// GUITexture on this object itself.
		allTextures = gameObject.transform.GetComponentsInChildren<GUITexture>();
		resolutionIndependent();
		UiTween();
	}
	void ShowAd(){

	}


	void UiTween(){
		iTween.MoveTo(endlessOwBtn.gameObject,iTween.Hash("x",eOpos.x,"time",0.8f,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(endlessTwBtn.gameObject,iTween.Hash("x",eTpos.x,"time",0.8f,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(onOnOneBtn.gameObject,iTween.Hash("x",onePos.x,"time",0.8f,"delay",0,"easetype","easeOutExpo"));
	}

	private void LoadNextLevel(){
		Loading.levelName="Ingame";
		Application.LoadLevel("Loading");
	}

    private void LoadPreLevel()
    {
        Application.LoadLevel("carSelection");
    }
    private void MouseClicked(Vector3 pos){	
	
		// The checks are separate ifs, so every rect that contains the point acts, not only the
		// first one.
		if(endlessOwBtn.GetScreenRect().Contains(pos))
		{
			
			// A zero-time scale collapses the button at once, so it disappears before the scene
			// changes.
			iTween.ScaleTo(endlessOwBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
			BgFade.mee.FadeOut();
			gameMode = "endlessOneWay";
			Invoke("LoadNextLevel",1f);
		}
		if(plusAdd.GetScreenRect().Contains(pos))
		{
			iTween.ScaleTo(plusAdd.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
			BgFade.mee.FadeOut();
			Invoke("StorePG",1f);
		}
		
		if(endlessTwBtn.GetScreenRect().Contains(pos))
		{
			iTween.ScaleTo(endlessTwBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
			BgFade.mee.FadeOut();
			gameMode = "endlessTwoWay";
			Invoke("LoadNextLevel",1f);
		}
		if(onOnOneBtn.GetScreenRect().Contains(pos))
		{
			iTween.ScaleTo(onOnOneBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
			BgFade.mee.FadeOut();
			gameMode = "onOnOne";
			Invoke("LoadNextLevel",1f);
		}
        if (animalModeBtn.GetScreenRect().Contains(pos))
        {
          
        }
		if(backBtn.GetScreenRect().Contains(pos))
		{
			iTween.ScaleTo(backBtn.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
			BgFade.mee.FadeOut();

			Invoke("LoadPreLevel",1f);
		}

		
	}
	
	void StorePG() {
		
		
		
		Application.LoadLevel("Store");
	}
	// Update is called once per frame
	void Update () {
				if(Input.GetMouseButtonUp(0)){
				MouseClicked(Input.mousePosition);
				}
				if(Input.GetKeyDown(KeyCode.Escape)){
					BgFade.mee.FadeOut();
					Invoke("LoadPreLevel",1f);
				}

		// Press feedback: the button shrinks to 0.01 when pressed, and the release handled in
		// MouseClicked then acts.
		if(Input.GetMouseButtonDown(0)){
			if(backBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(backBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));	
			}


			if(plusAdd.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(plusAdd.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));	
			}
			if(endlessOwBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(endlessOwBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));	
			}
			if(endlessTwBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(endlessTwBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));	
			}
			if(onOnOneBtn.GetScreenRect().Contains(Input.mousePosition)){
				iTween.ScaleTo(onOnOneBtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));	
			}

			
		}
	}

	/// <summary>
	/// Textures not tagged "bg" keep their aspect ratio, scale by Screen.width/800 and are centred
	/// on their position. A texture tagged "bg" fills the screen.
	/// </summary>
	void resolutionIndependent(){

		foreach(GUITexture btnTexture in allTextures){			
			if(btnTexture.gameObject.tag !="bg")
			{
				// Trace with width 200 and height 100: xval is 2, xdashval 320, ydashval 4 and
				// zval 8. On a screen 1600 wide this gives 400 by 200, centred at (-200,-100).
				buttoncalculations(btnTexture.pixelInset.width,btnTexture.pixelInset.height,customWidth,customHeight);
				btnTexture.pixelInset = new Rect(-(Screen.width/ydashval)/2,-(Screen.width/zval)/2,Screen.width/ydashval,Screen.width/zval);
			}
			else
			{
				btnTexture.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
			}
		}			
	}
	private void xfun(float buttonwidth,float buttonheight){
		xval= buttonwidth/buttonheight;
	}
	private void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval= buttonwidth * minscreen/pageres;
	}
	private void ydashfun(float minscreen,float xdashval){
		ydashval = minscreen/xdashval;
	}
	private void zfun(){
		zval = xval*ydashval;
	}
	/// <summary>
	/// The helpers pass their results through fields, so this order is required: ydashfun reads
	/// xdashval, and zfun reads xval and ydashval.
	/// </summary>
	private void buttoncalculations(float buttonwidth,float buttonheight,float pageres, float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}

	/// <summary>
	/// Scales x and width by Screen.width/800, and y and height by Screen.height/1280. For example,
	/// (400,640,100,100) on a 1600 by 2560 screen becomes (800,1280,200,200). The result is also
	/// kept in the static returnRect.
	/// </summary>
	public static  Rect scaledRect(float x,float y, float width,float height){
		x = x * Screen.width/customWidth;
		y = y *Screen.height/customHeight;
		width= width*Screen.width/customWidth;
		height = height*Screen.height/customHeight;
		returnRect = new Rect(x,y,width,height);
		return returnRect;
	}
}
