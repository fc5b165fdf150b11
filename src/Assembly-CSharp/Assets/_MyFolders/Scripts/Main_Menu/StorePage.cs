/*
 * Shows the store page. Start stretches the backdrop and shade to the screen and rescales each
 * child GUITexture from the design size held in ScreenWidth and ScreenHeight. A press shrinks the
 * touched button. On release over close, or on Escape, the page fades out and after 0.5 s loads
 * the scene named by Menu.currentPage. The mg button calls gameConfigs.moreGames.
 */
using UnityEngine;

public class StorePage : MonoBehaviour {
	public GUITexture bg ;	
	public GUITexture shade;
	public GUITexture closeBtn;
	public GUITexture mg;
	private float DivideX;
	private float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	public float ScreenWidth = 0;
	public float ScreenHeight = 0;	
	public GUITexture[] allTextures;
	// Use this for initialization
	void  Start (){
		bg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		shade.pixelInset = new Rect(0,0,Screen.width,Screen.height);	
		allTextures = this.transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
	}
	
	void LoadMenu(){
		Application.LoadLevel("Menu");
	}
	
	void LoadCarSel(){
		Application.LoadLevel("carSelection");
	}
	
	void LoadModeSele(){
		Application.LoadLevel("ModeSlection");
	}
	
	void MouseClicked (Vector3 pos){
		if(closeBtn.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(closeBtn.gameObject, iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));			
			BgFade.mee.FadeOut();
			// Only these three page names lead anywhere; for any other value of Menu.currentPage
			// the fade still runs but no scene is loaded.
			if(Menu.currentPage == "menu"){
				Invoke("LoadMenu",0.5f);
			}
			else if(Menu.currentPage == "carSelection"){
				Invoke("LoadCarSel",0.5f);
			}
			else if(Menu.currentPage == "ModeSelection"){
				Invoke("LoadModeSele",0.5f);
			}
		}
		
		if(mg.GetScreenRect().Contains(pos)){
			iTween.ScaleTo(mg.gameObject, iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));	
			print("Moregames Store");
			gameConfigs.moreGames();
		}
	}
	
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			BgFade.mee.FadeOut();
			if(Menu.currentPage == "menu"){
				Invoke("LoadMenu",0.5f);
			}
			else if(Menu.currentPage == "carSelection"){
				Invoke("LoadCarSel",0.5f);
			}
			else if(Menu.currentPage == "ModeSelection"){
				Invoke("LoadModeSele",0.5f);
			}
		}
		
		if(Input.GetMouseButtonDown(0)){		
			if(closeBtn.GetScreenRect().Contains(Input.mousePosition)){		
				iTween.ScaleTo(closeBtn.gameObject, iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));		
			}
			
			if(mg.GetScreenRect().Contains(Input.mousePosition)){		
				iTween.ScaleTo(mg.gameObject, iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));		
			}
		}
	}
	
	/// <summary>
	/// Scales each inset by the ratio of the real screen to the design size, which must be set in
	/// the Inspector. Example: design width 800, x 100 and width 200 on a 1600-wide screen give
	/// DivideX 8, so x becomes 200 and width becomes 400. An x of 0 gives DivideX infinity, so it
	/// stays 0.
	/// </summary>
	void SetUIResolution(){
		foreach (GUITexture objs in allTextures) {		
			DivideX = ScreenWidth/objs.pixelInset.x;
			DivideY = ScreenHeight/objs.pixelInset.y;
			DivideWidth = ScreenWidth/objs.pixelInset.width;
			DivideHeight = ScreenHeight/objs.pixelInset.height;		
		
			objs.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
		}
	}
}
