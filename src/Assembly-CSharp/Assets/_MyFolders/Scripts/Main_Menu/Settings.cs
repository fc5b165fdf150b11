/*
 * Runs the settings panel. Start stretches the backdrop and shade to the screen, rescales every
 * child GUITexture from its authored size to the current screen width, slides the board in with
 * iTween and marks the stored control mode. Each frame, a mouse press shrinks the touched button.
 * The release calls MouseClicked, which saves the tilt or button choice in PlayerPrefs, calls the
 * more-games or share action, or fades out and loads Menu half a second later, as Escape also
 * does.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	public GameObject board ;
	public GUITexture[] allTextures ;
	public GUITexture bg ;	
	public GUITexture shade;
	public GUITexture closeBtn;
	public GUITexture mg;
	public GUITexture fb;
	public GUITexture tiltBtn;
	public GUITexture arrowBtn;
	public GUITexture dot1;
	public GUITexture dot2;
	/// <summary>
	/// Marker moved onto dot1 or dot2 to show which value of the controllerInput preference is
	/// active.
	/// </summary>
	public GUITexture selectedBtn;
	private float xval;  // ratio of width and height
	private float xdashval;	// scaled width of button
	private float ydashval;	// scale multiplier
	private float zval ;		// final scaled height
	public AudioClip BtnSound;
	
	// Use this for initialization
	void  Start (){
		// If bg or shade are children of this object, resolutionIndependent below overwrites these
		// insets, so their final rect depends on their tag.
		bg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		shade.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		allTextures = this.transform.GetComponentsInChildren<GUITexture>();
		resolutionIndependent();
		iTween.MoveTo(board.gameObject, iTween.Hash("y",0.18f,"time",0.8f,"delay",0,"easetype","easeOutExpo" ));
			
		// The marker goes to z one above the dot so it draws in front of it. When the preference
		// is neither "tilt" nor "button", for example when it was never saved, the marker keeps
		// its scene position.
		if(PlayerPrefs.GetString("controllerInput") == "tilt"){
			selectedBtn.transform.position = new Vector3(dot1.transform.position.x,dot1.transform.position.y,dot1.transform.position.z+1);
		}
		else if(PlayerPrefs.GetString("controllerInput") == "button") {
			selectedBtn.transform.position = new Vector3(dot2.transform.position.x,dot2.transform.position.y,dot2.transform.position.z+1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The action runs on release, while the press branch below only shrinks the touched
		// control, so a single tap animates it twice.
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);
		}
		
		// Escape does what the close button does: fade, slide the board up to 1.15, play the click
		// sound and load Menu after 0.5 s, so the tween runs before the scene changes.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			BgFade.mee.FadeOut();
			iTween.MoveTo(board.gameObject, iTween.Hash("y",1.15,"time",0.8f,"delay",0,"easetype","easeOutExpo" ));
			Invoke("LoadMenu",0.5f);
			AudioSource.PlayClipAtPoint(BtnSound,GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		if(Input.GetMouseButtonDown(0)){		
			if(closeBtn.GetScreenRect().Contains(Input.mousePosition)){		
				iTween.ScaleTo(closeBtn.gameObject, iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));		
			}
			
			if(dot1.GetScreenRect().Contains(Input.mousePosition) || tiltBtn.GetScreenRect().Contains(Input.mousePosition)){		
				iTween.ScaleTo(dot1.gameObject, iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));		
			}
			
			if(dot2.GetScreenRect().Contains(Input.mousePosition) || arrowBtn.GetScreenRect().Contains(Input.mousePosition)){		
				iTween.ScaleTo(dot2.gameObject, iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));		
			}
			
			if(mg.GetScreenRect().Contains(Input.mousePosition)){		
				iTween.ScaleTo(mg.gameObject, iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));		
			}
			
			if(fb.GetScreenRect().Contains(Input.mousePosition)){		
				iTween.ScaleTo(fb.gameObject, iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));		
			}
			
		}
	}
	
	void LoadMenu(){
		Application.LoadLevel("Menu");
	}
	
	void MouseClicked (Vector3 pos){
		// These are separate ifs, not else-if, so a point inside several rects runs every matching
		// branch. If both dot areas match, the later one wins and "button" is saved.
		if(dot1.GetScreenRect().Contains(pos) || tiltBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(dot1.gameObject, iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));	
			selectedBtn.transform.position = new Vector3(dot1.transform.position.x,dot1.transform.position.y,dot1.transform.position.z+1);
			PlayerPrefs.SetString("controllerInput","tilt");
		}
		
		if(dot2.GetScreenRect().Contains(pos) || arrowBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(dot2.gameObject, iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));	
			selectedBtn.transform.position = new Vector3(dot2.transform.position.x,dot2.transform.position.y,dot2.transform.position.z+1);
			PlayerPrefs.SetString("controllerInput","button");
		}
		
		if(closeBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(closeBtn.gameObject, iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));	
			BgFade.mee.FadeOut();
			iTween.MoveTo(board.gameObject, iTween.Hash("y",1.15,"time",0.8f,"delay",0,"easetype","easeOutExpo" ));
			Invoke("LoadMenu",0.5f);
			AudioSource.PlayClipAtPoint(BtnSound,GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		if(mg.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(mg.gameObject, iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));	
			print("mg");
			GameConfigs2015.moreGames();
		}
		
		if(fb.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(fb.gameObject, iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));	
			print("share");
			GameConfigs2015.shareNew();
		}
	}
		
	/// <summary>
	/// Rescales each non-bg texture to keep its authored size relative to an 800-pixel-wide layout,
	/// centred on its transform. Example: a 200x100 inset on a 1600-wide screen gives xval 2,
	/// xdashval 200*1280/800 = 320, ydashval 1280/320 = 4 and zval 2*4 = 8, so the new rect is
	/// -200,-100,400,200. Both sides scale by Screen.width/800, and the 1280 cancels out.
	/// </summary>
	void resolutionIndependent(){
		foreach (GUITexture objs in allTextures) {
			if(objs.gameObject.tag != "bg"){
				buttoncalculations(objs.pixelInset.width,objs.pixelInset.height,800f,1280f);
				objs.pixelInset = new Rect(-(Screen.width/ydashval/2),-(Screen.width/zval/2),Screen.width/ydashval,Screen.width/zval);
			}
			else{
				objs.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
			}
		}
	}
	
	void xfun(float buttonwidth,float buttonheight){ // X value calcuated for maintaining rescpected ratio with button width and height
		xval = buttonwidth/buttonheight;
	}
	
	void xdashfun(float buttonwidth,float pageres,float minscreen){ // X Dash value
		xdashval = buttonwidth*minscreen/pageres;
	}
	
	void ydashfun(float minscreen,float xdashval){ // Y Dash value
		ydashval = minscreen/xdashval;
	}
	
	void zfun(){ // calculates final scaled height
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// Each step reads the field set by the one before, so the order matters; the results are left
	/// in fields for the caller.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen){
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
}
