/*
 * Runs the in-game pause overlay: Start rescales the overlay's GUITextures from an 800×1280 layout
 * and restores the saved control mode, Update turns Escape presses and left clicks into actions,
 * and MousedClicked decides what each click does. The static gamePause flag, together with whether
 * pausePage is active, gates the buttons on the pause page. Pausing sets Time.timeScale to 0, and
 * resuming or leaving sets it back to 1. During the tutorial, pause and resume are accepted only
 * in step order through PlayerCar.mee.tCount.
 */
using UnityEngine;

public class GamePause : MonoBehaviour {	
	
    public GameObject pausePage;
	/// <summary>
	/// Static so other scripts, such as the HUD, can read pause state without a reference; because
	/// a static value outlives a scene load, the home button clears it.
	/// </summary>
	public static bool gamePause;
	public static GamePause mee;
	public GUITexture blackScreen;	
	public GUITexture menuBtn;	
	public GUITexture pauseBtn;	
	public GUITexture pauseShader;	
	public GUITexture MgBtn;	
	public GUITexture pauseBg;	
	public GUITexture pauseTitle;	
	public GUITexture tiltOptionBtn;	
	public GUITexture arrowOptionBtn;	
	public GUITexture dot1;	
	public GUITexture dot2;	
	public GUITexture selectedBtn;	
	public GUITexture restartBtn;	
	public GUITexture homeBtn;	
	public GUITexture resumeBtn;	
	public GUITexture tiltBtn;	
	public GUITexture arrowBtn;	
	
	/// <summary>
	/// Design resolution the layout was authored for; scaledRect divides by these, so a size in
	/// 800×1280 units maps to the same fraction of the real screen.
	/// </summary>
	private static float customWidth = 800;
	private static float customHeight = 1280;
	
	private static Rect returnRect;
    // Use this for initialization
    void Start ()
	{
        // Fades the black cover out over one second so the scene appears from black.
        iTween.FadeTo(blackScreen.gameObject, iTween.Hash("alpha", 0, "time", 1f, "delay", 0, "easetype", "linear"));
		
        if(!PlayerPrefs.HasKey("tutorialIndex"))
        {
            PlayerPrefs.SetInt("tutorialIndex", 0);
        }
		
        // Each inset keeps its authored width and height but is rescaled to the screen and
        // anchored at 0,0; for example a 200×100 inset on a 1080×1920 screen becomes 270×150.
        menuBtn.pixelInset = scaledRect(0, 0, menuBtn.gameObject.guiTexture.pixelInset.width, menuBtn.gameObject.guiTexture.pixelInset.height);
        blackScreen.pixelInset = scaledRect(0, 0, blackScreen.gameObject.guiTexture.pixelInset.width, blackScreen.gameObject.guiTexture.pixelInset.height);
        pauseBtn.pixelInset = scaledRect(0, 0, pauseBtn.gameObject.guiTexture.pixelInset.width, pauseBtn.gameObject.guiTexture.pixelInset.height);
        pauseShader.pixelInset = scaledRect(0, 0, pauseShader.gameObject.guiTexture.pixelInset.width, pauseShader.gameObject.guiTexture.pixelInset.height);
		MgBtn.pixelInset = scaledRect(0,0, MgBtn.gameObject.guiTexture.pixelInset.width, MgBtn.gameObject.guiTexture.pixelInset.height);
		pauseBg.pixelInset = scaledRect(0, 0, pauseBg.gameObject.guiTexture.pixelInset.width, pauseBg.gameObject.guiTexture.pixelInset.height);
		pauseTitle.pixelInset = scaledRect(0, 0, pauseTitle.gameObject.guiTexture.pixelInset.width, pauseTitle.gameObject.guiTexture.pixelInset.height);
		tiltOptionBtn.pixelInset = scaledRect(0, 0, tiltOptionBtn.gameObject.guiTexture.pixelInset.width, tiltOptionBtn.gameObject.guiTexture.pixelInset.height);
		arrowOptionBtn.pixelInset = scaledRect(0, 0, arrowOptionBtn.gameObject.guiTexture.pixelInset.width, arrowOptionBtn.gameObject.guiTexture.pixelInset.height);
		dot1.pixelInset = scaledRect(0, 0, dot1.gameObject.guiTexture.pixelInset.width, dot1.gameObject.guiTexture.pixelInset.height);
		dot2.pixelInset = scaledRect(0, 0, dot2.gameObject.guiTexture.pixelInset.width, dot2.gameObject.guiTexture.pixelInset.height);
		selectedBtn.pixelInset = scaledRect(0, 0, selectedBtn.gameObject.guiTexture.pixelInset.width, selectedBtn.gameObject.guiTexture.pixelInset.height);
		restartBtn.pixelInset = scaledRect(0, 0, restartBtn.gameObject.guiTexture.pixelInset.width, restartBtn.gameObject.guiTexture.pixelInset.height);
		homeBtn.pixelInset = scaledRect(0, 0, homeBtn.gameObject.guiTexture.pixelInset.width, homeBtn.gameObject.guiTexture.pixelInset.height);
		resumeBtn.pixelInset = scaledRect(0, 0, resumeBtn.gameObject.guiTexture.pixelInset.width, resumeBtn.gameObject.guiTexture.pixelInset.height);
		
        // Places the selection marker over the dot for the saved control mode, one unit higher in
        // z so it draws above the dot; with no saved mode the marker stays where the scene put it.
        if (PlayerPrefs.GetString("controllerInput") == "tilt")
        {
			selectedBtn.transform.position = new Vector3(dot1.transform.position.x, dot1.transform.position.y, dot1.transform.position.z +1f);
        }
        else if (PlayerPrefs.GetString("controllerInput") == "button")
        {
			selectedBtn.transform.position = new Vector3(dot2.transform.position.x, dot2.transform.position.y, dot2.transform.position.z +1f);
        }
        // The overlay starts hidden and unpaused whatever the static flag held from the previous
        // scene.
        pausePage.SetActive(false);
        gamePause = false;
    }	

    // Update is called once per frame
    void Update () 
	{
		// Clicks act on mouse-down; the same press also triggers the shrink feedback further below
		// in this frame.
		if(Input.GetMouseButtonDown(0))
		{
			MousedClicked(Input.mousePosition);
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape pauses only once play has begun; a second Escape while the page is open
			// resumes.
			if(!pausePage.activeInHierarchy && !gamePause && PlayArea.mee.GameIsStarted)
			{
                gamePause = true;
				pausePage.SetActive(true);
				Time.timeScale = 0;
			}
			else if(pausePage.activeInHierarchy && gamePause)
			{
				Time.timeScale = 1;
				gamePause = false;
				pausePage.SetActive(false);
			}
		}
		
		
		// Press feedback: each control whose click would be accepted is scaled to 0.01 on x and y
		// with zero time, under the same conditions MousedClicked uses.
		if(Input.GetMouseButtonDown(0))
        {
            if (menuBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                iTween.ScaleTo(menuBtn.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
            if (pauseBtn.GetScreenRect().Contains(Input.mousePosition) && !pausePage.activeInHierarchy && !gamePause && PlayArea.mee.GameIsStarted)
            {
                iTween.ScaleTo(pauseBtn.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
            if (MgBtn.GetScreenRect().Contains(Input.mousePosition) && pausePage.activeInHierarchy && gamePause)
            {
                iTween.ScaleTo(MgBtn.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
            if (resumeBtn.GetScreenRect().Contains(Input.mousePosition) && pausePage.activeInHierarchy && gamePause)
            {
                iTween.ScaleTo(resumeBtn.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
            if (dot1.GetScreenRect().Contains(Input.mousePosition) || tiltBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                if (pausePage.activeInHierarchy && gamePause)
                {
                    iTween.ScaleTo(dot1.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
                }
            }
            if (dot2.GetScreenRect().Contains(Input.mousePosition) || arrowBtn.GetScreenRect().Contains(Input.mousePosition))
            {
                if (pausePage.activeInHierarchy && gamePause)
                {
                    iTween.ScaleTo(dot2.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
                }
            }
            if (restartBtn.GetScreenRect().Contains(Input.mousePosition) && pausePage.activeInHierarchy && gamePause)
            {
                iTween.ScaleTo(restartBtn.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
            if (homeBtn.GetScreenRect().Contains(Input.mousePosition) && pausePage.activeInHierarchy && gamePause)
            {
                iTween.ScaleTo(homeBtn.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
        }
	}
	
	void MousedClicked(Vector3 pos)
	{
		
		// The menu button only responds while its GUITexture is enabled, and it loads the menu
		// scene directly rather than through the Loading scene.
		if(menuBtn.GetScreenRect().Contains(pos) && menuBtn.enabled)
		{	
			Application.LoadLevel("Menu");	
		}
		
		if(pauseBtn.GetScreenRect().Contains(pos) && !pausePage.activeInHierarchy && !gamePause && PlayArea.mee.GameIsStarted)
		{
            // During the tutorial the pause button is accepted only at step 1; it then moves the
            // tutorial to step 2 and shows it.
            if(PlayerCar.IsTutorialComplete || PlayerCar.mee.tCount == 1)
            {
                gamePause = true;
			    pausePage.SetActive(true);
                if(!PlayerCar.IsTutorialComplete)
                {
                    PlayerCar.mee.tCount = 2;
                    PlayerCar.mee.ShowTutorial();
                }
			    // Timescale 0 stops time-scaled motion and Invoke timers until resume or a scene
			    // change sets it back to 1.
			    Time.timeScale = 0;
            }
		}
		
		if(MgBtn.GetScreenRect().Contains(pos) && pausePage.activeInHierarchy && gamePause)
		{
			iTween.ScaleTo(MgBtn.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0, "delay", 0, "easetype", "spring"));
			gameConfigs.moreGames();
		}
		
		if(resumeBtn.GetScreenRect().Contains(pos) && pausePage.activeInHierarchy && gamePause)
		{
            // Resume is accepted in the tutorial only at step 2, which the pause button sets, and
            // then advances to step 3.
            if(PlayerCar.IsTutorialComplete || PlayerCar.mee.tCount == 2)
            {
			    iTween.ScaleTo(resumeBtn.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0, "delay", 0, "easetype", "spring"));
			    Time.timeScale = 1;
			    gamePause = false;
			    pausePage.SetActive(false);
                if(!PlayerCar.IsTutorialComplete)
                {
                    PlayerCar.mee.tCount = 3;
                    PlayerCar.mee.ShowTutorial();
                }
            }
		}
        if (dot1.GetScreenRect().Contains(pos) || tiltBtn.GetScreenRect().Contains(pos))
		{
			if(pausePage.activeInHierarchy && gamePause)
			{
				iTween.ScaleTo(dot1.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0, "delay", 0, "easetype", "spring"));
				selectedBtn.transform.position = new Vector3(dot1.transform.position.x, dot1.transform.position.y, dot1.transform.position.z +1f);
				// The saved mode is read back by Start; tilt hides the on-screen left and right
				// controls and moves the brake's x to 0.1.
				PlayerPrefs.SetString("controllerInput","tilt");
				PlayerCar.mee.leftGui.enabled		= false;
				PlayerCar.mee.rightGui.enabled		= false;
				PlayerCar.mee.brake.transform.position = new Vector3(0.1f, PlayerCar.mee.brake.transform.position.y, PlayerCar.mee.brake.transform.position.z);
			}

		}
		if (dot2.GetScreenRect().Contains(pos) || arrowBtn.GetScreenRect().Contains(pos))
		{
			if(pausePage.activeInHierarchy && gamePause)
			{
				iTween.ScaleTo(dot2.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0, "delay", 0, "easetype", "spring"));
				selectedBtn.transform.position = new Vector3(dot2.transform.position.x, dot2.transform.position.y, dot2.transform.position.z +1f);
				// Button mode shows the left and right controls and moves the brake's x to 0.67,
				// the reverse of the tilt branch.
				PlayerPrefs.SetString("controllerInput","button");
				PlayerCar.mee.leftGui.enabled		= true;
				PlayerCar.mee.rightGui.enabled		= true;
				PlayerCar.mee.brake.transform.position = new Vector3(0.67f, PlayerCar.mee.brake.transform.position.y, PlayerCar.mee.brake.transform.position.z);
			}

		}
		if (restartBtn.GetScreenRect().Contains(pos) && pausePage.activeInHierarchy && gamePause)
		{
			iTween.ScaleTo(restartBtn.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0, "delay", 0, "easetype", "spring"));
			// Time.timeScale is global and survives a scene load, so it is restored before
			// leaving; the Loading scene then loads the scene named in Loading.levelName.
			Time.timeScale = 1;
			Loading.levelName = "Ingame";
			Application.LoadLevel("Loading");
			
		}
		if (homeBtn.GetScreenRect().Contains(pos) && pausePage.activeInHierarchy && gamePause)
		{
			iTween.ScaleTo(homeBtn.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0, "delay", 0, "easetype", "spring"));
			// These flags would otherwise carry into the menu scene, so they are cleared before it
			// loads.
			PlayArea.mee.GameIsStarted = false;
			Menu.bgPlaying = false;
            gamePause = false;
			Time.timeScale = 1;
			Loading.levelName = "Menu";
            Application.LoadLevel("Loading");
		}
	}
	
	/// <summary>
	/// Maps a rectangle from 800×1280 design units to screen pixels, each axis by its own factor,
	/// so shapes stretch on screens of other aspect ratios; x 400 on a 1080-wide screen gives 540.
	/// The result is also kept in the static returnRect.
	/// </summary>
	public static Rect scaledRect (float x, float y, float width, float height)
	{
		x = x * Screen.width / customWidth;
		y = y * Screen.height / customHeight;
		width = width * Screen.width / customWidth;
		height = height * Screen.height / customHeight;
		
		returnRect = new Rect (x, y, width, height);
        return returnRect;
    }
}
