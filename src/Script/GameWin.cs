/*
 * Shows the end-of-run results: Start sizes fonts and full-screen backgrounds from the screen,
 * rescales every child GUITexture, copies distance, overtakes, coins and score from HudText.mee,
 * and after half a second requests the level-complete ad actions. Update waits for mouse release
 * and MouseClicked routes to retry, home or upgrade.
 */
using UnityEngine;

public class GameWin : MonoBehaviour 
{

	public GUIText distTxt;
	public GUIText overTakesTxt;
	public GUIText coinTxt;
	public GUIText scoreTxt;
	public int money;
	
	public GUITexture bg;
	public GUITexture shade;
	public GUITexture retry;
	public GUITexture homeBtn;
	public GUITexture upgradeBtn;
	
	/*resolution indepndent*/
	public GUITexture[] allTextures;	
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	/*resolution indepndent close*/
	
	
	
	// Use this for initialization
	void Start () 
	{
        Invoke("ShowAd", 0.5f);
        distTxt.fontSize				= Screen.width/35;
		overTakesTxt.fontSize			= Screen.width/35;
		coinTxt.fontSize				= Screen.width/35;
		scoreTxt.fontSize				= Screen.width/35;
		bg.pixelInset					= new Rect(0,0,Screen.width,Screen.height);
		shade.pixelInset				= new Rect(0,0,Screen.width,Screen.height);
		
		// Collects GUITextures on this object and its children, so any button placed under it is
		// rescaled without its own field.
		allTextures					= transform.GetComponentsInChildren<GUITexture>();
		resolutionIndependent();
		
		distTxt.text					= HudText.mee.kiloMeter.ToString() + "." + HudText.mee.meter.ToString() + "kms";
		overTakesTxt.text				= HudText.mee.overTakes.ToString();
		coinTxt.text					= HudText.mee.coins.ToString();
		scoreTxt.text					= HudText.mee.score.ToString();
	}
	
	
	void resolutionIndependent()
	{
		foreach (GUITexture tex in allTextures)
		{
			// Non-bg textures keep their proportions, are sized from screen width alone and
			// centred on their anchor; a 320×160 inset on a 720-wide screen gives ydashval 4 and
			// zval 8, so 180×90.
			if(tex.gameObject.tag != "bg")
			{
				buttoncalculations(tex.pixelInset.width, tex.pixelInset.height, 1280, 800);
				tex.pixelInset				= new Rect(-((Screen.width/ydashval)/2) , -((Screen.width/zval)/2) , (Screen.width/ydashval), (Screen.width/zval));
			}
			else
			{
				tex.pixelInset				= new Rect(-Screen.width/2, -Screen.height/2 , Screen.width, Screen.height);
			}
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonUp(0))
		{
			MouseClicked(Input.mousePosition);
		}
	}
	void MouseClicked(Vector3 pos)
	{
	 	if (retry.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();
			Loading.levelName = "Ingame";
			Application.LoadLevel("Loading");
		}
		if (homeBtn.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("Menu");
			
		}
		if (upgradeBtn.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("carSelection");
			
		}
	}	
	
	
	
	void xfun (float buttonwidth, float buttonheight) 				//xscale  
	{
		xval  = buttonwidth/buttonheight;
	}
	void xdashfun (float buttonwidth , float pageres , float minscreen )	// xscale		// for width  
	{
		xdashval = buttonwidth * minscreen / pageres;
	}
	void ydashfun (float minscreen ,  float xdashval)				// for height
	{
		ydashval = minscreen / xdashval;
	}		
	void zfun ()		//new width
	{
		zval = xval * ydashval;
	}
	/// <summary>
	/// The helpers must run in this order because each reads fields set by the one before; together
	/// they reduce to ydashval = pageres / width and zval = pageres / height.
	/// </summary>
	void buttoncalculations (float buttonwidth , float buttonheight , float pageres, float minscreen)
	{
		 xfun(buttonwidth, buttonheight);
		 xdashfun(buttonwidth , pageres , minscreen); 
		 ydashfun(minscreen , xdashval);
		 zfun();
	}
	
    void ShowAd()
    {
        Debug.Log("CHK>>>: LEVEL WIN");
        gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
    }
}
