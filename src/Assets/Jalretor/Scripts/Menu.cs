/*
 * Builds the main menu's intro animation and picks up taps on its 3D menu items. Start sizes the
 * GUI textures to the screen, records where the title strip starts and runs menuTween, which fades
 * the background and items in and slides the strip along x. menuBackTween plays the reverse and
 * uses the recorded start. Update casts a ray from the main camera through the pointer each frame
 * and reacts to the name of the collider it hits.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public GUITexture BgTexture;
	public GUITexture blackStripTexture;
	public GameObject Bg;
	public GameObject titleStrip;
	public GameObject blackStrip;
	private  Vector3 titleFreewayPos;
	private  Vector3 titleFreeWayPrePos;
	private  Vector3 titleTRPos;
	private  Vector3 titleTRPrePos;
	private  Vector3 titleStripPos;
	private  Vector3 titleStripPrePos;
	private Vector3 playeBtnPos;
	private Vector3 PlayBtnPrePos;
	private Vector3 settingsBtnPos;
	private Vector3 settingsBtnPrePos;
	private Vector3 storeBtnPos;
	private Vector3 storeBtnPrePos; 

         public GameObject Lb,Ach,Mg;
         public GameObject bar;
	 /// <summary>
	 /// Static handle set in Start, so the live menu can be reached without holding a reference to
	 /// it.
	 /// </summary>
	 public static Menu mee;
	public static bool bgPlaying;
	/// <summary>
	/// Name of the screen in front. Start sets it to "menu" and ModeSelection overwrites it with
	/// "ModeSelection".
	/// </summary>
	public static string currentPage;



	// Use this for initialization
	void Start () {
		currentPage = "menu"; 
		mee = this;
		BgTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		// The strip covers part of the width: on a screen 1280 pixels wide, 1280/1.3 gives about
		// 985 pixels.
		blackStripTexture.pixelInset = new Rect(0,0,Screen.width/1.3f,Screen.height);
		titleFreewayPos = new Vector3(-4.19f,3.61f,-2.57f);
		titleTRPos = new Vector3(-1.86f,2.52f,-3f);
		titleStripPos = new Vector3(0f,2.24f,-0.83f);
		// Recorded before menuTween moves the strip, so that menuBackTween can send it back to
		// where the scene placed it.
		titleStripPrePos = titleStrip.transform.position;

		playeBtnPos = new Vector3(0.9f,1.17f,-7.57f);
		settingsBtnPos = new Vector3(1.05f,0.8f,-7.57f);
		storeBtnPos = new Vector3(1.21f,0.43f,-7.57f);
		menuTween();
	}
	
	void menuTween(){

		iTween.FadeTo(BgTexture.gameObject,iTween.Hash("alpha",1f,"time",1f,"delay",0,"easetype","linear"));
		// Only x is tweened, so the strip keeps its scene y and z. The 0.5 s delay starts the
		// slide after the fades are under way.
		iTween.MoveTo(titleStrip.gameObject,iTween.Hash("x",titleStripPos.x,"time",0.8f,"delay",0.5,"easetype","easeOutExpo"));
		iTween.FadeTo(blackStripTexture.gameObject,iTween.Hash("alpha",1f,"time",1f,"delay",0,"easetype","linear"));

		iTween.FadeTo(Lb.gameObject,iTween.Hash("alpha",1f,"time",1f,"delay",0,"easetype","linear"));
		iTween.FadeTo(Ach.gameObject,iTween.Hash("alpha",1f,"time",1f,"delay",0,"easetype","linear"));
		iTween.FadeTo(Mg.gameObject,iTween.Hash("alpha",1f,"time",1f,"delay",0,"easetype","linear"));
		iTween.FadeTo(bar.gameObject,iTween.Hash("alpha",1f,"time",1f,"delay",0,"easetype","linear"));
	}
	
	public void menuBackTween(){
		iTween.FadeTo(BgTexture.gameObject,iTween.Hash("alpha",0f,"time",0.8f,"delay",0.1f,"easetype","linear"));
		// Sends the strip back to the x recorded in Start.
		iTween.MoveTo(titleStrip.gameObject,iTween.Hash("x",titleStripPrePos.x,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
		iTween.FadeTo(blackStripTexture.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",0f,"easetype","linear"));

		
		iTween.FadeTo(Lb.gameObject,iTween.Hash("alpha",0f,"time",0.8f,"delay",0,"easetype","linear"));
		iTween.FadeTo(Ach.gameObject,iTween.Hash("alpha",0f,"time",0.8f,"delay",0,"easetype","linear"));
		iTween.FadeTo(Mg.gameObject,iTween.Hash("alpha",0f,"time",0.8f,"delay",0,"easetype","linear"));
		iTween.FadeTo(bar.gameObject,iTween.Hash("alpha",0f,"time",0.8,"delay",0,"easetype","linear"));

	}
	
	private void LoadNextPage(){
		// The target scene is passed through a static field, and static fields survive the scene
		// change.
		Application.LoadLevel("Loading");
		Loading.levelName = "Ingame";
	}


	void Update(){
		// Runs every frame. The ray goes from the main camera through the pointer, so only
		// colliders under the pointer count.
		Ray ray =Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit)){
			if(hit.collider.name=="Lb")
			{				
				// GetMouseButtonDown is true only in the frame the button goes down, so holding
				// the button prints once.
				if(Input.GetMouseButtonDown(0))
				{
					print(hit.collider.name);
				}
			}

           			if(hit.collider.name=="Ach")
			{				
                                
				if(Input.GetMouseButtonDown(0))
				{
					print(hit.collider.name);
				}
			}
			if(hit.collider.name=="Mg")
			{

                               
				if(Input.GetMouseButtonDown(0))
				{
				}
			}
			if(hit.collider.name == "NoAds"){
				if(Input.GetMouseButtonDown(0)){
					print("No ads");
				
				}
			}
		}
					
	}

}
