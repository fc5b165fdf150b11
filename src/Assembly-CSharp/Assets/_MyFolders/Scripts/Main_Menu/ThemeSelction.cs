/*
 * Runs the theme picker. Start publishes the instance in the static mee, stretches the backdrop
 * and shade, and rescales child textures from the design size in ScreenWidth and ScreenHeight. On
 * mouse release over one of the four theme tiles it records the theme in currentTheme, fades out
 * and after half a second loads the Loading scene with "Ingame" as its target. The back button
 * returns to ModeSlection instead.
 */
using UnityEngine;

public class ThemeSelction : MonoBehaviour {
	public GUITexture bg;
	public GUITexture shade;
	public GUITexture desertTheme;
	public GUITexture snowTheme;
	public GUITexture cityTheme;
	public GUITexture forestTheme;
	public GUITexture backBtn;
	/// <summary>
	/// Holds the last theme tapped: desert, snow, city or forest. It can be reached through the
	/// static mee.
	/// </summary>
	public string currentTheme;
	
	private float DivideX;
	private float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	public float ScreenWidth = 0;
	public float ScreenHeight = 0;
	
	public static ThemeSelction mee;
	public GUITexture[] allTextures;
	
	// Use this for initialization
	void  Start (){
		mee = this;
		bg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		shade.pixelInset = new Rect(0,0,Screen.width,Screen.height);	
		allTextures = this.transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
	}
	
	/// <summary>
	/// The target level goes into the static Loading.levelName before the scene change, so it is
	/// already set when the Loading scene starts.
	/// </summary>
	void LoadGame(){	
		Loading.levelName = "Ingame";	
		Application.LoadLevel("Loading");
	}
	
	void MouseClicked (Vector3 pos){
		if(desertTheme.GetScreenRect().Contains(pos)){
			currentTheme = "desert";
			BgFade.mee.FadeOut();
			Invoke("LoadGame",0.5f);
		}		
		
		if(snowTheme.GetScreenRect().Contains(pos)){
			currentTheme = "snow";
			BgFade.mee.FadeOut();
			Invoke("LoadGame",0.5f);			
		}
		
		if(cityTheme.GetScreenRect().Contains(pos)){
			currentTheme = "city";
			BgFade.mee.FadeOut();
			Invoke("LoadGame",0.5f);
		}
		
		if(forestTheme.GetScreenRect().Contains(pos)){
			currentTheme = "forest";
			BgFade.mee.FadeOut();
			Invoke("LoadGame",0.5f);
		}
		
		if(backBtn.GetScreenRect().Contains(pos)){			
			BgFade.mee.FadeOut();
			Invoke("LoadPreLevel",0.5f);
		}
	}
	
	void LoadPreLevel(){
		Application.LoadLevel("ModeSlection");
	}
	
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);
		}		
	}
	
	void SetUIResolution(){
		foreach (GUITexture objs in allTextures) {
			print(objs);
			DivideX = ScreenWidth/objs.pixelInset.x;
			DivideY = ScreenHeight/objs.pixelInset.y;
			DivideWidth = ScreenWidth/objs.pixelInset.width;
			DivideHeight = ScreenHeight/objs.pixelInset.height;		
		
			objs.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
		}
	}
}
