/*
 * Runs the in-race HUD: while play is started and not paused, Update advances a
 * tenths-of-a-kilometre distance counter on a timer chosen by speed band, adds speed-based points
 * to the score each frame, and shows the rounded speed. Start resets the counters and publishes
 * itself in the static mee, which the results screen reads.
 */
using UnityEngine;

public class HudText : MonoBehaviour {
	
	public GUIText scoreGui;	
	public GUIText distanceGui;
	public GUIText speedGui;
	public GUIText coinsGui;
	public GUIText OverTextGui;
	public TextMesh overTakesTxt;
	
	
	public int score;
	public int coins;
	
	public int meter;
	public int kiloMeter;
	public int scoreUpdateTime;
	
	private float displaySpeed;
	private float metersUpdate;
	private float decimalNum;
	
	public float maxSpeedKmps;
	public static float currentSpeed;
	
	public GameObject healthBar;
	
	public static HudText mee;
	
	//OverTakes
	public int overTakes;
	public Vector3 OTPrePos;
	public Vector3 OTLerpPos;
	
	/// <summary>
	/// Record which band's timer is running so the repeating distance timer restarts only when the
	/// band changes.
	/// </summary>
	bool disMin;
	bool disAvg;
	bool disMax;
	
	public string speedType;
	
	// Use this for initialization
	void Start () {
		
		score								= 0;
		overTakes							= 0;
		kiloMeter							= 0;
		meter								= 0;
		OTPrePos							= overTakesTxt.transform.position;
		
		mee									= this;
		currentSpeed						= 10;
		maxSpeedKmps						= 160;
		scoreUpdateTime						= 1;
		
		Invoke("dumyFun",1f);
		
		scoreGui.fontSize							= Screen.width/30;
		distanceGui.fontSize						= Screen.width/30;
		speedGui.fontSize							= Screen.width/30;
		coinsGui.fontSize							= Screen.width/30;
		OverTextGui.fontSize						= Screen.width/30;
		scoreGui.text								= score.ToString();
	}
	
	
	void dumyFun()
	{
		
	}
	
	void CheckDistanceSpeed()
	{
		// Each tick adds a tenth of a kilometre: every 18 s up to 50 km/h, every 3 s up to 100,
		// every 1.5 s above; CancelInvoke first stops every pending Invoke on this component.
		if(PlayerCar.mee.currentDisplaySpeed >= 0f && PlayerCar.mee.currentDisplaySpeed <=  50f && !disMin)
		{
			disMin					= true;
			disAvg					= false;
			disMax					= false;
			CancelInvoke();
			InvokeRepeating("dMin",0.1f,18f);
		}
		
		if(PlayerCar.mee.currentDisplaySpeed >  50f && PlayerCar.mee.currentDisplaySpeed <= 100f && !disAvg)
		{
			disMin					= false;
			disAvg					= true;
			disMax					= false;
			CancelInvoke();
			InvokeRepeating("dAvg",0.1f,3f);
		}
		
		if(PlayerCar.mee.currentDisplaySpeed >  100f && PlayerCar.mee.currentDisplaySpeed <= PlayerCar.mee.maxDisplaySpeed + 10f && !disMax)
		{
			disMin					= false;
			disAvg					= false;	
			disMax					= true;
			CancelInvoke();
			InvokeRepeating("dMax",0.1f,1.5f);
		}
	}
	
	void dMin()
	{
		meter++;
		// meter holds the tenths digit: going from 9 to 10 rolls it to 0, adds a kilometre and
		// increments the saved total, so 0.9 becomes 1.0 km.
		if(meter > 9)
		{
			kiloMeter++;
            PlayerPrefs.SetInt("kiloMeter",PlayerPrefs.GetInt("kiloMeter")+1);
			meter = 0;
		}
		distanceGui.text			= kiloMeter.ToString() + "." + meter.ToString() + " km";
	}
	
	void dAvg()
	{
		meter++;
		if(meter > 9)
		{
			kiloMeter++;
            PlayerPrefs.SetInt("kiloMeter",PlayerPrefs.GetInt("kiloMeter")+1);
			meter = 0;
		}
		distanceGui.text			= kiloMeter.ToString() + "." + meter.ToString() + " km";
	}
	
	void dMax()
	{
		meter++;
		if(meter > 9)
		{
			kiloMeter++;
            PlayerPrefs.SetInt("kiloMeter",PlayerPrefs.GetInt("kiloMeter")+1);
			meter = 0;
		}
		distanceGui.text			= kiloMeter.ToString() + "." + meter.ToString() + " km";
	}
	
	void scoreUpdateNew()
	{
		// Adds 1, 2 or 3 points per frame by speed; above maxDisplaySpeed the previous step is
		// reused.
		if(PlayerCar.mee.currentDisplaySpeed >= 0f && PlayerCar.mee.currentDisplaySpeed <= 50f)
		{
			scoreUpdateTime			= 1;
		}
		
		if(PlayerCar.mee.currentDisplaySpeed > 50f && PlayerCar.mee.currentDisplaySpeed < 100f)
		{
			scoreUpdateTime			= 2;
		}
		
		if(PlayerCar.mee.currentDisplaySpeed >= 100f && PlayerCar.mee.currentDisplaySpeed <= PlayerCar.mee.maxDisplaySpeed)
		{
			scoreUpdateTime			= 3;
		}
		
		score 						+= scoreUpdateTime;
		scoreGui.text 				= score.ToString();
		
	}
	
	public void OTAnim()
	{
		// Drops the overtakes text 1.5 units over one second after 0.1 s, then a second tween
		// starting at 2 s returns it to the position saved in Start.
		iTween.MoveTo(overTakesTxt.gameObject, iTween.Hash("y", OTPrePos.y-1.5f, "time", 1f,"delay", 0.1, "easetype", "linear"));
		iTween.MoveTo(overTakesTxt.gameObject, iTween.Hash("y", OTPrePos.y, "time", 1f,"delay", 2, "easetype", "linear"));
	}
	
	void OTBackAnim()
	{
		iTween.MoveTo(overTakesTxt.gameObject, iTween.Hash("y", OTPrePos.y, "time", 1f,"delay", 0.1, "easetype", "linear"));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!GamePause.gamePause && PlayArea.mee.GameIsStarted)
        {
		    DecimalCount();
		    CheckDistanceSpeed();
		    scoreUpdateNew();
		
		    if(PlayerCar.mee.currentDisplaySpeed <= PlayerCar.mee.maxDisplaySpeed)
		    {
			    speedGui.text 				= Mathf.Round(PlayerCar.mee.currentDisplaySpeed) + " km/h";
		    }
        }
	}
	void GoDelay()
	{
		Application.LoadLevel("Gameover");
	}
	
	public void DecreaseHealth(float decValue)
	{
		// decValue is not read; any call ends the run by setting the player's game-over flag.
		PlayerCar.mee.isgameover	= true;
	}
	
	void DecimalCount()
	{
		// Cycles 0 to 9 once per frame and is held at 0 while the speed is exactly 10 or at the
		// maximum.
		decimalNum++;
		if(decimalNum >= 10)
		{
			decimalNum = 0;
		}
		if(PlayerCar.mee.currentDisplaySpeed == 10 || PlayerCar.mee.currentDisplaySpeed == PlayerCar.mee.maxDisplaySpeed)
		{
			decimalNum = 0;
		}
	}
}
