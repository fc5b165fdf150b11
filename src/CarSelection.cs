/*
 * Runs a bike selection screen: one model at a time is shown from parallel arrays, the player
 * steps through them, buys locked ones with the "money" balance stored in PlayerPrefs, and may
 * continue only when the shown model is owned. Ownership is kept as PlayerPrefs keys "car1" to
 * "car10" holding 1. The private index indx is the shared state: ChangeNextCar and ChangePreCar
 * move it, BuyCar charges for it, and CheckCarUnlock turns it into currentCar and the Continue
 * button's look. Continue's alpha (0.5 or 0.15) doubles as its enabled flag, which Update and
 * MouseClicked test. Start lays out every GUITexture from an 800x1280 reference layout.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour 
{	
	public GUITexture plusBar;
	public GUITexture plusAdd;

	private Vector3 backBtnPos;
	Vector3 backBtnPrePos;
	
	private Vector3 storeBtnPos;
	Vector3 storeBtnPrePos;
	
	private Vector3 continueBtnPos;
	Vector3 ContinueBtnPrePos;
	
    /// <summary>
    /// allCars, carRates, carRatesTexture, carStrengths and BikeNames are indexed together by indx,
    /// so each must hold at least allCars.Length elements.
    /// </summary>
    public static int SelectionCar;
	public GameObject carsParent;
	public GameObject[] allCars;
	public GUITexture[] allTextures;
	public GUIText[] carRates;
	public GUITexture[] carRatesTexture;
	public GUITexture[] carStrengths;
	public GUITexture[] BikeNames;
	public static int pagevisitcounter =0 ; 
	public TextMesh moneyTxt,coinsTxt;
	public GUITexture backBtn,mgBtn;
    public GUITexture ContinueBtn,nextBtn,prevBtn,buyBtn;
    public GUITexture lifeBar,rateStrip,plusBtn,unlkAllBikesBtn;
	float xval,xdashval,ydashval,zval;
    public  GUIText moneyGui ;
    public static int currentCar;

	int indx;
	// Use this for initialization
	void Start () 
	{ 
		// every third visit while any bike is still locked, offer to unlock all bikes
		if (PlayerPrefs.GetInt("car1") != 1 || PlayerPrefs.GetInt("car2") != 1 || PlayerPrefs.GetInt("car3") != 1 || PlayerPrefs.GetInt("car4") != 1 || PlayerPrefs.GetInt("car5") != 1 || PlayerPrefs.GetInt("car6") != 1 || PlayerPrefs.GetInt("car7") != 1 || PlayerPrefs.GetInt("car8") != 1 || PlayerPrefs.GetInt("car9") != 1 || PlayerPrefs.GetInt("car10") != 1)
		{
			// The counter is static, so it keeps counting across loads of this scene within one
			// run. It only counts visits where at least one of car1 to car10 is not 1, and it
			// drops back to 0 after reaching 3, so the dialog opens on the 3rd, 6th, 9th such
			// visit.
			pagevisitcounter++;
			if (pagevisitcounter == 3)
			{
				print ("Native Buy Popup Display");
				MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Bikes", "Do you want to Unlock All Bikes?");
			    // The player's answer arrives later in OnDialogClose; Start carries on without
			    // waiting.
			    dialog.OnComplete += OnDialogClose;

				pagevisitcounter = 0;
			}
		}
		
		
		// scaledRect keeps the origin at 0 and scales the inset's size to the screen, e.g. a
		// 100x50 inset on a 1600x2560 screen becomes 200x100.
		plusAdd.pixelInset = scaledRect(0f, 0f, plusAdd.guiTexture.pixelInset.width, plusAdd.guiTexture.pixelInset.height);
		Menu.currentPage = "carSelection";
		// Only the y of these targets is used, by ButtonTween, which slides the three buttons in
		// from where they sit in the scene.
		backBtnPos = new Vector3(0.2f,    0.07f, 2);
		storeBtnPos = new Vector3(0.8f,    0.14f, 2);
		continueBtnPos = new Vector3(0.5f,    0.21f, 2);	
		
		// Captured before ButtonTween moves the buttons, so ButtonTweenBack can return them to
		// these starting heights when leaving the scene.
		backBtnPrePos=backBtn.transform.position;
		storeBtnPrePos=mgBtn.transform.position;
		ContinueBtnPrePos=ContinueBtn.transform.position;
		
		// Replaces whatever was assigned in the inspector with every GUITexture under this object,
		// which resolutionIndependent then resizes.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		resolutionIndependent();
	 
	    ButtonTween();
         
        // Hide every model and its labels, then show only the one at indx, which is 0 on a fresh
        // load because the field starts at its default.
        for (int i = 0; i < allCars.Length; i++)
        {
            allCars[i].SetActive(false);
            carRates[i].enabled = false;
		    carRatesTexture[i].enabled = false;
		    carStrengths[i].enabled = false;
		    BikeNames[i].enabled = false;
        }
        allCars[indx].SetActive(true);
		carRates[indx].enabled = true;
		carRatesTexture[indx].enabled = true;
		BikeNames[indx].enabled = true;
		//pixel inset Rates
		for(int i = 0; i<carRates.Length;i++)
        {
			// Font size follows screen width, e.g. 720 pixels wide gives 16.
			carRates[i].fontSize=Screen.width/45;
			carRatesTexture[i].pixelInset = scaledRect(0f, 0f, carRatesTexture[i].guiTexture.pixelInset.width, carRatesTexture[i].guiTexture.pixelInset.height);
        }
		
		//Pixcel insex bikkenames
		for(int i = 0; i<BikeNames.Length;i++)
        {
			BikeNames[i].pixelInset = scaledRect(0f, 0f, BikeNames[i].guiTexture.pixelInset.width, BikeNames[i].guiTexture.pixelInset.height);
        }
		// BuyCar just below runs with indx 0. It writes car1 = 1 and, through CheckCarUnlock, sets
		// currentCar to 1 and enables Continue.
		buyBtn.enabled=false;
		rateStrip.enabled = false;
		
		//here buy car is used to store car indx in player prefs //coz initially money is 0 and no other cars were being bought
		// this shows default car index 0
		BuyCar ();

        // Leaves Continue at alpha 0.5, the value the click handlers accept as enabled.
        ContinueBtnFi();
        moneyGui.fontSize = Screen.width / 25;
		moneyGui.text = PlayerPrefs.GetInt("money").ToString();
		
		// Square side is a fraction of screen width, e.g. 650 pixels wide gives 100x100.
		lifeBar.pixelInset = new Rect(0f,  0f, Screen.width/6.5f,Screen.width/6.5f);

       
		 //pixel inset strengths
		for (int i = 0; i < carStrengths.Length; i++)
		{
			carStrengths[i].pixelInset = scaledRect(0f, 0f, carStrengths[i].guiTexture.pixelInset.width, carStrengths[i].guiTexture.pixelInset.height);
        }
		// The strength graphic for the shown model is enabled only after all strength insets are
		// rescaled, so it appears at its final size.
		carStrengths[indx].enabled = true;		
	}

    /// <summary>
    /// Writes 0 to car2 through car10; car1 is left alone, and BuyCar sets it to 1 whenever it
    /// runs.
    /// </summary>
    void ResetPlayerPrefsValues()
    {
        PlayerPrefs.SetInt("car2", 0);
        PlayerPrefs.SetInt("car3", 0);
        PlayerPrefs.SetInt("car4", 0);
        PlayerPrefs.SetInt("car5", 0);
        PlayerPrefs.SetInt("car6", 0);
        PlayerPrefs.SetInt("car7", 0);
        PlayerPrefs.SetInt("car8", 0);
        PlayerPrefs.SetInt("car9", 0);
        PlayerPrefs.SetInt("car10", 0);
    }


	// Update is called once per frame
	void Update () 
	{
		// Actions fire on release; the press branch below only shrinks the touched button as
		// feedback.
		if (Input.GetMouseButtonUp(0))
	    {
		 
		   MouseClicked(Input.mousePosition);
	    }
		
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ButtonTweenBack();
			BgFade.mee.FadeOut();
			// The one-second delay lets the buttons slide out and the fade run before the menu
			// scene loads.
			Invoke("LoadPreScene", 1);	
		}
      
 
		if (Input.GetMouseButtonDown(0))
		{		
		   if (backBtn.GetScreenRect().Contains(Input.mousePosition))
           {
				
			// A zero-time ScaleTo applies the 0.01 scale at once.
			iTween.ScaleTo(backBtn.gameObject,iTween.Hash("x", 0.01f, "y",0.01f,   "time",0f, "delay",0,"easetype","spring"));
           }
		    if(plusBtn.GetScreenRect().Contains(Input.mousePosition))
			{		
		      iTween.ScaleTo(plusBtn.gameObject,iTween.Hash("x", 0.01f, "y",0.01f,   "time",0f, "delay",0,"easetype","spring"));
		    }   
            if (mgBtn.GetScreenRect().Contains(Input.mousePosition))
            {
				 iTween.ScaleTo(mgBtn.gameObject,iTween.Hash("x", 0.01f, "y",0.01f,   "time",0f, "delay",0,"easetype","spring"));
			}
            if (ContinueBtn.GetScreenRect().Contains(Input.mousePosition))
            {
				 // Exact float comparison holds because ContinueBtnFi assigns this same 0.5
				 // literal; the dimmed 0.15 state gets no press feedback.
				 if(ContinueBtn.color.a == 0.5f){
				   iTween.ScaleTo(ContinueBtn.gameObject,iTween.Hash("x", 0.01f, "y",0.01f,   "time",0f, "delay",0,"easetype","spring"));
				 }
			}
			
			if (nextBtn.GetScreenRect().Contains(Input.mousePosition))
            {
				iTween.ScaleTo(nextBtn.gameObject,iTween.Hash("x", 0.01f, "y",0.01f,   "time",0f, "delay",0,"easetype","spring"));
			}
			 if (prevBtn.GetScreenRect().Contains(Input.mousePosition))
            {
				iTween.ScaleTo(prevBtn.gameObject,iTween.Hash("x", 0.01f, "y",0.01f,   "time",0f, "delay",0,"easetype","spring"));
			}
			if (buyBtn.GetScreenRect().Contains(Input.mousePosition))
            {
				 iTween.ScaleTo(buyBtn.gameObject,iTween.Hash("x", 0.01f, "y",0.01f,   "time",0f, "delay",0,"easetype","spring"));
			}
		}
	}

    void ButtonTween()
    {
		// Slides the buttons to their on-screen heights over 0.8 s. Back starts at once, the other
		// two after 0.1 s.
		iTween.MoveTo(backBtn.gameObject,iTween.Hash("y", backBtnPos.y,   "time",0.8f, "delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(mgBtn.gameObject,iTween.Hash("y", storeBtnPos.y,   "time",0.8f, "delay",0.1,"easetype","easeOutExpo"));
		iTween.MoveTo(ContinueBtn.gameObject,iTween.Hash("y", continueBtnPos.y,   "time",0.8f, "delay",0.1,"easetype","easeOutExpo"));
	}

    void ButtonTweenBack()
    {
		// Reverse of ButtonTween at twice the speed, with delays of 0, 0.1 and 0.2 s, so the
		// buttons leave one after another.
		iTween.MoveTo(backBtn.gameObject,iTween.Hash("y", backBtnPrePos.y,   "time",0.4f, "delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(mgBtn.gameObject,iTween.Hash("y", storeBtnPrePos.y,   "time",0.4f, "delay",0.1,"easetype","easeOutExpo"));
		iTween.MoveTo(ContinueBtn.gameObject,iTween.Hash("y", ContinueBtnPrePos.y,   "time",0.4f, "delay",0.2,"easetype","easeOutExpo"));
	}

    /// <summary>
    /// YES starts the same purchase as unlkAllBikesBtn (allSkus[1]). This handler does not deal
    /// with the purchase outcome.
    /// </summary>
    void OnDialogClose(MNDialogResult result)
    {
        switch (result)
        {
            case MNDialogResult.YES:
                GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);

                Debug.Log("Yes button pressed");
                

                break;
            case MNDialogResult.NO:
                Debug.Log("No button pressed");
                break;

        }
    }

     /// <summary>
     /// Maps indx 0 to 9 onto key "car" + (indx + 1). When that key is 1, currentCar becomes indx +
     /// 1 and Continue is enabled. Otherwise Continue is dimmed and the buy button and price are
     /// shown, and currentCar keeps its earlier value, the last owned model checked. An indx
     /// outside 0 to 9 matches no case and changes nothing.
     /// </summary>
     void CheckCarUnlock()
    {
        switch (indx)
        {
            case 0:
                if (PlayerPrefs.GetInt("car1") == 1)
                {
                    
					currentCar = 1;
					print("current car "+currentCar);
					ContinueBtnFi();
                }
                else
                {
               
						ContinueBtnFO();
              

                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("car2") == 1)
                {
					currentCar = 2;
					print("current car "+currentCar);
					ContinueBtnFi();
                }
                else
                {
                    
						ContinueBtnFO();
                }

                break;
            case 2:
                if (PlayerPrefs.GetInt("car3") == 1)
                {
					currentCar = 3;
					print("current car "+currentCar);
						ContinueBtnFi();
                }
                else
                {
                    
						ContinueBtnFO();
                }

                break;
            case 3:
                if (PlayerPrefs.GetInt("car4") == 1)
                {
					currentCar = 4;
					print("current car "+currentCar);
					ContinueBtnFi();
                }
                else
                {
					ContinueBtnFO();
                }

                break;
            case 4:
                if (PlayerPrefs.GetInt("car5") == 1)
                {
					currentCar =5;
					buyBtn.enabled = false;
					ContinueBtnFi();
                }
                else
                {
					ContinueBtnFO();
                }

                break;
            case 5:
                if (PlayerPrefs.GetInt("car6") == 1)
                {
					currentCar =6;
						ContinueBtnFi();
                }
                else
                {
					ContinueBtnFO();
                }

                break;
            case 6:
                if (PlayerPrefs.GetInt("car7") == 1)
                {
					ContinueBtnFi();
					currentCar=7;
                }
                else
                {
					ContinueBtnFO();
                }

                break;
            case 7:
                if (PlayerPrefs.GetInt("car8") == 1)
                {
					ContinueBtnFi();
					currentCar=8;
                }
                else
                {
					ContinueBtnFO();
                }

                break;
            case 8:
                if (PlayerPrefs.GetInt("car9") == 1)
                {
					ContinueBtnFi();
					currentCar=9;
                }
                else
                {
					ContinueBtnFO();
                }

                break;
            case 9:
                if (PlayerPrefs.GetInt("car10") == 1)
                {
					ContinueBtnFi();
					currentCar=10;
                }
                else
                {
					ContinueBtnFO();
                }
                break;
        }
    }

    /// <summary>
    /// Shows the buy button, price and strip, and sets Continue's alpha to 0.15. That alpha fails
    /// the 0.5 check in MouseClicked, so Continue does nothing while the shown model is locked.
    /// </summary>
    void ContinueBtnFO()
    {
		buyBtn.enabled = true;
		carRatesTexture[indx].enabled = true;
		rateStrip.enabled = true;
		Color btnColor = ContinueBtn.color;
		btnColor.a = 0.15f;
		ContinueBtn.color = btnColor;
    }

    /// <summary>
    /// Reverse of ContinueBtnFO: hides the buy controls and restores alpha 0.5, which MouseClicked
    /// treats as enabled.
    /// </summary>
    void ContinueBtnFi()
    {
		buyBtn.enabled = false;
		carRatesTexture[indx].enabled = false;
		rateStrip.enabled = false;
		Color btnColor = ContinueBtn.color;
		btnColor.a = 0.5f;
		ContinueBtn.color = btnColor;
    }

    /// <summary>
    /// Always marks car1 as owned first, so the default model stays unlocked whatever else is
    /// stored.
    /// </summary>
    void BuyCar()
    {
        PlayerPrefs.SetInt("car1", 1);
        switch (indx)
        {
            case 0:
                if (PlayerPrefs.GetInt("car1") == 1)
                {
                    print("this is default car");
                    PlayerPrefs.SetInt("car1", 1);
					
					ContinueBtnFi();
                }
                break;
            case 1:
				print("this car cost 25000");
                // Prices by indx: 1 costs 25000, 2 costs 50000, 3 costs 100000, and each index up
                // to 9 adds 50000, reaching 400000. Money is deducted only when the balance covers
                // the price and the model is not yet owned. For example, money 60000 at indx 2
                // leaves 10000 and sets car3 = 1.
                if (PlayerPrefs.GetInt("money") >= 25000 && PlayerPrefs.GetInt("car2") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 25000);
                    PlayerPrefs.SetInt("car2", 1);
                    
						ContinueBtnFi();
                }

                else
                {
					
					print("nomoney");
                    // The else branch runs both when money is short and when the model is already
                    // owned. LoadLevel returns here, so the lines after it and the refresh at the
                    // end of this method still run.
                    Application.LoadLevel("Store");
                    print("nomeny " + PlayerPrefs.GetInt("car2"));
					ContinueBtnFO();

                }

                break;
            case 2:
                if (PlayerPrefs.GetInt("money") >= 50000 && PlayerPrefs.GetInt("car3") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 50000);
                    PlayerPrefs.SetInt("car3", 1);
                   
						ContinueBtnFi();
                }

                else
                {
					Application.LoadLevel("Store");
					ContinueBtnFO();
                }

                break;
            case 3:
                if (PlayerPrefs.GetInt("money") >= 100000 && PlayerPrefs.GetInt("car4") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 100000);
                    PlayerPrefs.SetInt("car4", 1);
                  
						ContinueBtnFi();
                }

                else
                {
					Application.LoadLevel("Store");
					ContinueBtnFO();
                }

                break;

            case 4:
                if (PlayerPrefs.GetInt("money") >= 150000 && PlayerPrefs.GetInt("car5") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 150000);
                    PlayerPrefs.SetInt("car5", 1);
                  
						ContinueBtnFi();
                }

                else
                {
					Application.LoadLevel("Store");
					ContinueBtnFO();
                }

                break;

            case 5:
                if (PlayerPrefs.GetInt("money") >= 200000 && PlayerPrefs.GetInt("car6") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 200000);
                    PlayerPrefs.SetInt("car6", 1);
                    
						ContinueBtnFi();
                }

                else
                {
					Application.LoadLevel("Store");
					ContinueBtnFO();
                }

                break;

            case 6:
                if (PlayerPrefs.GetInt("money") >= 250000 && PlayerPrefs.GetInt("car7") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 250000);
                    PlayerPrefs.SetInt("car7", 1);
                   
						ContinueBtnFi();
                }

                else
                {
					Application.LoadLevel("Store");
					ContinueBtnFO();
                }

                break;

            case 7:
                if (PlayerPrefs.GetInt("money") >= 300000 && PlayerPrefs.GetInt("car8") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 300000);
                    PlayerPrefs.SetInt("car8", 1);
                  
						ContinueBtnFi();
                }

                else
                {
					Application.LoadLevel("Store");
					ContinueBtnFO();
                }

                break;

            case 8:
                if (PlayerPrefs.GetInt("money") >= 350000 && PlayerPrefs.GetInt("car9") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 350000);
                    PlayerPrefs.SetInt("car9", 1);
                    
						ContinueBtnFi();

                }

                else
                {
					Application.LoadLevel("Store");
					ContinueBtnFO();
                }

                break;

            case 9:
                if (PlayerPrefs.GetInt("money") >= 400000 && PlayerPrefs.GetInt("car10") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 400000);
                    PlayerPrefs.SetInt("car10", 1);
                   
						ContinueBtnFi();
                }
				else
                {
					Application.LoadLevel("Store");
					ContinueBtnFO();
                }

                break;
        }

        // Refreshes the balance display after any deduction. CheckCarUnlock then re-derives the
        // buttons and currentCar from the stored keys, so its result wins over the ContinueBtnFi
        // and ContinueBtnFO calls above.
        moneyGui.text = PlayerPrefs.GetInt("money").ToString();
        CheckCarUnlock();
    }

    void ChangeNextCar()
    {
        // Wraps past the last model, e.g. with 10 models, indx 9 becomes 10 and then 0.
        indx++;
        if (indx >= allCars.Length)
        {
            indx = 0;
        }
		
		// Model 0 is never bought, so its buy controls are hidden. For other models they are
		// shown, and CheckCarUnlock below hides them again if the model is already owned.
		if(indx==0)
		{
			buyBtn.enabled = false;
			rateStrip.enabled = false;	
		}
		
		else
		{
		    buyBtn.enabled = true;
			rateStrip.enabled = true;		
		}
		
        // Resets the display parent's rotation so each newly shown model starts from the same
        // orientation.
        carsParent.transform.eulerAngles = new Vector3(0,0,0);

        for (int i = 0; i < allCars.Length; i++)
        {
            allCars[i].SetActive(false);
			carRates[i].enabled = false;
		    carRatesTexture[i].enabled = false;	
			carStrengths[i].enabled = false;	
			BikeNames[i].enabled = false;	
        }
        allCars[indx].SetActive(true);
        carRates[indx].enabled = true;	
		carRatesTexture[indx].enabled = true;
		carStrengths[indx].enabled = true;
		BikeNames[indx].enabled = true;
        CheckCarUnlock();
    }

    void ChangePreCar()
    {
        // Wraps before the first model: from 0, indx is set to Length and the decrement lands on
        // Length - 1, e.g. 9 with 10 models.
        if (indx <= 0 )
        {
            indx = allCars.Length;
        }
        indx--;
		
		if(indx==0)
		{
			buyBtn.enabled = false;
			rateStrip.enabled = false;	
		}
		
		else
		{
		    buyBtn.enabled = true;
			rateStrip.enabled = true;		
		}
		
        carsParent.transform.eulerAngles = new Vector3(0,0,0);
		
        for (int i = 0; i < allCars.Length; i++)
        {
            allCars[i].SetActive(false);
			carRates[i].enabled = false;	
			carRatesTexture[i].enabled = false;	
			carStrengths[i].enabled = false;
			BikeNames[i].enabled = false;
        }
        allCars[indx].SetActive(true);
        carRates[indx].enabled = true;
		carRatesTexture[indx].enabled = true;
		carStrengths[indx].enabled = true;
		BikeNames[indx].enabled = true;
        CheckCarUnlock();
    }
	
    
    /// <summary>
    /// LoadPreScene, LoadNextScene and StorePG are called through Invoke by their string names, so
    /// renaming any of them breaks those delayed calls.
    /// </summary>
    void LoadPreScene()
   	{
   		  Application.LoadLevel("Menu");
    }
	
	void LoadNextScene()
    {
		  Application.LoadLevel("ModeSlection");
    }
	
	void StorePG()
	{
		 Application.LoadLevel("Store");
	}
	 //Touch detection////////////////////////////////////////////////////////////////////////////////////////////////
    void MouseClicked(Vector3 pos)
   	{
        if (backBtn.GetScreenRect().Contains(pos))
        {
			iTween.ScaleTo(backBtn.gameObject,iTween.Hash("x", 0.001f, "y",0.001f,   "time",0f, "delay",0,"easetype","spring"));

			ButtonTweenBack();
			BgFade.mee.FadeOut();
			Invoke("LoadPreScene", 1);	
		}
		
		
	    // Same leave sequence as back, but the delayed call opens the store scene.
	    if (plusBtn.GetScreenRect().Contains(pos))
	 	
        {
			iTween.ScaleTo(plusBtn.gameObject,iTween.Hash("x", 0.001f, "y",0.001f,   "time",0f, "delay",0,"easetype","spring"));

			ButtonTweenBack();
			BgFade.mee.FadeOut();
			Invoke("StorePG", 1);	
		}
		
		if (unlkAllBikesBtn.GetScreenRect().Contains(pos))
        {
			print("unlock all bikes btn");
            GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
		}
		
 		if (mgBtn.GetScreenRect().Contains(pos))
		 {
            GameConfigs2015.moreGames();
			iTween.ScaleTo(mgBtn.gameObject,iTween.Hash("x", 0.001f, "y",0.001f,   "time",0f, "delay",0,"easetype","spring"));
		}
		
		// Continue only leaves the scene when its alpha is exactly 0.5, which means the shown
		// model is owned.
		if (ContinueBtn.GetScreenRect().Contains(pos))
		{
            if (ContinueBtn.color.a == 0.5f)
            {
				iTween.ScaleTo(ContinueBtn.gameObject,iTween.Hash("x", 0.001f, "y",0.001f,   "time",0f, "delay",0,"easetype","spring"));
				
				ButtonTweenBack();
				BgFade.mee.FadeOut();
				Invoke("LoadNextScene", 1);	
				}
			}
            if (nextBtn.GetScreenRect().Contains(pos))
            {
				iTween.ScaleTo(nextBtn.gameObject,iTween.Hash("x", 0.001f, "y",0.001f,   "time",0f, "delay",0,"easetype","spring"));
				
				ChangeNextCar();
			}
            if (prevBtn.GetScreenRect().Contains(pos))
            {
				iTween.ScaleTo(prevBtn.gameObject,iTween.Hash("x", 0.001f, "y",0.001f,   "time",0f, "delay",0,"easetype","spring"));
				
				ChangePreCar();
			}
            if (buyBtn.GetScreenRect().Contains(pos))
            {
				iTween.ScaleTo(buyBtn.gameObject,iTween.Hash("x", 0.001f, "y",0.001f,   "time",0f, "delay",0,"easetype","spring"));
				
				BuyCar();
			}
        }

	/// <summary>
	/// Textures tagged "bg" are stretched over the whole screen, centred on the texture's position.
	/// All others keep their aspect ratio and are scaled by screen width alone. Tracing
	/// buttoncalculations with pageres 800 and minscreen 1280 gives ydashval = 800 / w and zval =
	/// 800 / h, so the new size is Screen.width * w / 800 by Screen.width * h / 800. For example, a
	/// 100x50 button on a 1600-wide screen becomes 200x100 at offset (-100, -50), centred on its
	/// transform.
	/// </summary>
	void resolutionIndependent()
    {
        foreach( GUITexture tex in allTextures )
        {
			if(tex.gameObject.tag!="bg")
			{  	
				buttoncalculations(tex.pixelInset.width,tex.pixelInset.height,customWidth,customHeight);
				tex.pixelInset = new Rect(-((Screen.width / ydashval) / 2), -((Screen.width / zval) / 2), Screen.width/ydashval, Screen.width /zval);
			}
			
			else
			{
				tex.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
			}
        }

    }	
	
	void xfun(float buttonwidth, float buttonheight)
    {
		xval=buttonwidth/buttonheight;
	}
	
    void xdashfun(float buttonwidth,float pageres, float minscreen)
    {
        xdashval = (buttonwidth * minscreen) / pageres;
    }

    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }
	
    void zfun() 
    {
      zval = xval * ydashval;
    }

    /// <summary>
    /// The order matters because the steps pass results through fields: ydashfun needs xdashval
    /// from xdashfun, and zfun needs xval and ydashval. The ydashfun parameter named xdashval hides
    /// the field, but it is given the field's value here.
    /// </summary>
    void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
    /// <summary>
    /// Reference layout size in pixels that scaledRect and resolutionIndependent scale from.
    /// </summary>
    private static float customWidth = 800.0f;
    private static float customHeight = 1280.0f;
    static Rect returnRect;

    /// <summary>
    /// Scales x and width by the screen-width ratio, and y and height by the screen-height ratio,
    /// so on non-reference proportions the aspect ratio can change. For example, 400x100 on a
    /// 1080x1920 screen gives 540x150. Rect is a struct, so callers receive their own copy of the
    /// shared static field.
    /// </summary>
    public static Rect scaledRect(float x, float y, float width, float height)
    {
        x = x * Screen.width / customWidth;
        y = y * Screen.height / customHeight;
        width = width * Screen.width / customWidth;
        height = height * Screen.height / customHeight;
        returnRect = new Rect(x, y, width, height);
        return returnRect;
    }


} 
