/*
 * Runs the start of the play scene. Awake freezes the PlayArea Animator and starts a three-second
 * countdown coroutine. When the countdown ends, the Animator is re-enabled, GameIsStarted becomes
 * true and, in "onOnOne" mode, the Timer starts. Start sets up the parts that depend on the mode:
 * the chase car, where the timer sits, one random area or the animal-mode camera, and the
 * background sound. The static mee and globalSpeed let other scripts reach this instance and the
 * speed, and scaledRect maps rects from an 800x1280 layout to the real screen.
 */
using UnityEngine;
using System.Collections;

public class PlayArea : MonoBehaviour {

	/// <summary>
	/// Awake seeds this from the Animator speed, then Start overwrites it with minSpeed, because
	/// Awake always runs before Start.
	/// </summary>
	public static float globalSpeed = 0;
	public GameObject HelpPage;
	/// <summary>
	/// CheckSpeed sets maxSpeed from the selected car; minSpeed keeps whatever the inspector gives
	/// it.
	/// </summary>
	public float maxSpeed = 0, minSpeed = 0;
	/// <summary>
	/// Assigned in Start, so other scripts can rely on it only after this object's Start has run.
	/// </summary>
	public static PlayArea mee;
	public GameObject[] allAreas;
	public GUITexture countingTexture;
	public GUITexture helpBg;
	public GUITexture helpOk;
	public bool GameIsStarted;

	private int randomArea;
	// custom height and width of graphics
	private static float customWidth = 800.0f;
	private static float customHeight = 1280.0f;
	/// <summary>
	/// Holds the last result of scaledRect; because it is static, every caller shares it.
	/// </summary>
	private static Rect returnRect;	

	void Awake() {
		Input.multiTouchEnabled = true;
		globalSpeed = gameObject.GetComponent<Animator>().speed;
		CheckSpeed();
		helpBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		helpOk.pixelInset = new Rect(0, 0, Screen.width / 10, Screen.height / 15f);
		GameIsStarted = false;
		HelpPage.SetActive(false);
		countingTexture.enabled = true;
		// The coroutine is started by name, so this string must match StartCountDown exactly.
		StartCoroutine("StartCountDown");
		// Rescales the countdown image's current inset size from the 800x1280 layout to this
		// screen, with its origin kept at 0,0.
		countingTexture.pixelInset = scaledRect(0, 0, countingTexture.guiTexture.pixelInset.width, countingTexture.guiTexture.pixelInset.height);
		// The scene stays frozen until StartCountDown re-enables this Animator.
		GameObject.Find("PlayArea").GetComponent<Animator>().enabled = false;
	}

	void Update() {
		if (Input.GetMouseButtonUp(0)) {
			MouseClicked(Input.mousePosition);
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Back closes the help page only while it is showing, then restarts the countdown, the
			// same path as tapping OK.
			if (HelpPage.activeInHierarchy) {
				HelpPage.SetActive(false);
				countingTexture.enabled = true;
				StartCoroutine("StartCountDown");
			}
		}
	}

	void MouseClicked(Vector3 pos) {
		// Only a release inside the OK button while help is shown does anything here.
		if (helpOk.GetScreenRect().Contains(pos)) {
			if(HelpPage.activeInHierarchy) {
				HelpPage.SetActive(false);
				countingTexture.enabled = true;
				StartCoroutine("StartCountDown");
			}
		}
	}

	/// <summary>
	/// Each number stays for one second of scaled time, so the game starts three seconds after the
	/// call.
	/// </summary>
	IEnumerator StartCountDown() {
		countingTexture.texture = Resources.Load("Count_3") as Texture2D;
		yield return new WaitForSeconds(1);
		countingTexture.texture = Resources.Load("Count_2") as Texture2D;
		yield return new WaitForSeconds(1);
		countingTexture.texture = Resources.Load("Count_1") as Texture2D;
		yield return new WaitForSeconds(1);
		countingTexture.enabled = false;
		GameIsStarted = true;
		// The tutorial is shown only while it has not been completed.
		if (!PlayerCar.IsTutorialComplete) {
			PlayerCar.mee.ShowTutorial();
		}
		GameObject.Find("PlayArea").GetComponent<Animator>().enabled = true;
		// Only "onOnOne" mode starts the Timer.
		if (ModeSelection.gameMode == "onOnOne") {
			Timer.isStarted = true;
		}
		
	}

	/// <summary>
	/// Cars 1 to 10 give maxSpeed = 10 + 2 × number, so car 4 gives 18; any other value, including
	/// 0, falls back to 10.
	/// </summary>
	void CheckSpeed() {
		if (CarSelection.currentCar == 1) {
			maxSpeed = 12;
		} else if (CarSelection.currentCar == 2) {
			maxSpeed = 14;
		} else if (CarSelection.currentCar == 3) {
			maxSpeed = 16;
		} else if (CarSelection.currentCar == 4) {
			maxSpeed = 18;
		} else if (CarSelection.currentCar == 5) {
			maxSpeed = 20;
		} else if (CarSelection.currentCar == 6) {
			maxSpeed = 22;
		} else if (CarSelection.currentCar == 7) {
			maxSpeed = 24;
		} else if (CarSelection.currentCar == 8) {
			maxSpeed = 26;
		} else if (CarSelection.currentCar == 9) {
			maxSpeed = 28;
		} else if (CarSelection.currentCar == 10) {
			maxSpeed = 30;
		} else {
			maxSpeed = 10;
		}
	}

	//check sound
	void CheckSound(){
		// Animal mode switches to the jungle background sound, and every other mode uses the
		// default one.
		if(ModeSelection.gameMode == "animalMode"){
			GameObject.Find("BgSoundPlayarea").SetActive(false);
			GameObject.Find("BgSoundPlayareaJungle").SetActive(true);
		}else{
			GameObject.Find("BgSoundPlayarea").SetActive(true);
			GameObject.Find("BgSoundPlayareaJungle").SetActive(false);
		}

	}

	void Start () {
		mee = this;
		globalSpeed = minSpeed;
		// The chase car and timer bar are shown only in "onOnOne" mode; otherwise the timer GUI is
		// moved to x -5 and its bar is hidden.
		if (ModeSelection.gameMode == "onOnOne") {
			GameObject.FindGameObjectWithTag("ChaseCar").SetActive(true);
			Timer.mee.timerGui.transform.position = new Vector3(0.455f, 0.925f, 0.52f);
			Timer.mee.timerBar.enabled = true;
		} else {
			GameObject.FindGameObjectWithTag("ChaseCar").SetActive(false);
			Timer.mee.timerGui.transform.position = new Vector3(-5.0f, 0.6f, 0.0f);
			Timer.mee.timerBar.enabled = false;
		}

		if(ModeSelection.gameMode != "animalMode"){
			// Random.Range with ints excludes the upper bound, so any index of allAreas can come
			// up; the array must not be empty.
			randomArea = Random.Range(0,allAreas.Length);
			// Every area is switched off first, so exactly one stays active afterwards.
			for(int i = 0; i < allAreas.Length; i++){
				allAreas[i].SetActive(false);
			}
			allAreas[randomArea].SetActive(true);
		}else{
			// Animal mode leaves every area off and sets the main camera's field of view to 53.
			for(int i = 0; i < allAreas.Length; i++){
				allAreas[i].SetActive(false);
			}
			GameObject.FindGameObjectWithTag("MainCamera").camera.fieldOfView = 53f;
		}





		CheckSound();
		// Runs the in-game page actions once the scene pieces are set up.
		gameConfigs.mee.runActions(gameConfigs.INGAME_page);
	}

	/// <summary>
	/// Divides by the 800x1280 reference, so on a 400x640 screen a 100x200 rect becomes 50x100 and
	/// an x of 40 becomes 20.
	/// </summary>
	public static Rect scaledRect(float x, float y, float width, float height) {
		// scale according to how widths and heights differ in permille values
		x = x * Screen.width/customWidth;
		y = y * Screen.height/customHeight;
		width = width * Screen.width/customWidth;
		height = height * Screen.height/customHeight;
		// return the resulting rect
		returnRect = new Rect(x, y, width, height);
		return returnRect;
	}




}
