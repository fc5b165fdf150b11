/*
 * Drives the player's car in a lane-based racing scene. Once PlayArea reports that the game has
 * started, Update reads touch or tilt input, moves the car sideways between fixed x bounds and
 * leans its body. It also changes two speeds: the PlayArea Animator speed, mirrored into
 * PlayArea.globalSpeed, and a displayed speed that CheckAIChashSpeed maps onto AIChash.accelSpeed.
 * OnGUI draws a one-shot booster that raises the speed cap by 30 until its meter refills. A
 * tutorial, tracked by tCount and saved through PlayerPrefs, limits which buttons respond until it
 * is finished.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour {

    /// <summary>
    /// Upper bound for the sideways ramps speedIncL and speedIncR. A ramp keeps growing while it is
    /// at or below this value, so with 2 and a step of 1.5 it goes 0, 1.5, 3 and then stops.
    /// </summary>
    public float speed = 2;
    /// <summary>
    /// Set while the accelerate input is held. Cleared on release, by Brake, or by entering a
    /// border trigger. ButtonControl calls DeAccelerate on every frame this is false.
    /// </summary>
    public bool isAccelarating = false;
    /// <summary>
    /// Set by Brake only when it actually lowers the Animator speed. Cleared by BrakeEffectUp at
    /// the start of every Accelerate call.
    /// </summary>
    public bool isBrake = false;
    /// <summary>
    /// Legacy screen-space textures. Their transform x and y are viewport fractions from 0 to 1,
    /// and their z sets which one draws in front; the tutorial raises and lowers z.
    /// </summary>
    public GUITexture rightGui,leftGui,mobileTilt,buttons,accelerationBtn,brake,camView,pause,resume,tutorialBg;
    public GUIStyle booster,boosterfill;
    /// <summary>
    /// Static handle to the live instance, assigned in Start. CheckForInputType reaches the brake
    /// texture through it, so it must be set before that method first runs.
    /// </summary>
    public static PlayerCar mee;

    //VARIABLE FOR SPEED INCREASE OF THE CAR
    public float maxDisplaySpeed, currentDisplaySpeed;

    //VARIABLE FOR CAMERA STARTING POSITION
    Vector3 camPrePos, camBackPos;
    /// <summary>
    /// Each anchor position captured in Start, plus a lowered, pushed-back copy of it. Anchor 1 is
    /// offset by y-1, z+2; anchors 2 and 3 by y-0.5, z+1.
    /// </summary>
    Vector3 camPrePos2, camBackPos2;
    Vector3 camPrePos3, camBackPos3;
    /// <summary>
    /// Shown only while the booster runs. OnGUI switches it on and off during repaint events.
    /// </summary>
    public GameObject Boostereffect;

    //OBJECTS VARIABLE
    GameObject cam;
    /// <summary>
    /// An overtake trigger counts only while this is true; Start sets it.
    /// </summary>
    public bool canOvertake = false;
    /// <summary>
    /// Polled by Update. When true, Update starts the crash tween, clears the flag so the tween
    /// starts only once, and loads the Gameover scene one second later.
    /// </summary>
    public bool isgameover= false;

    //VARIABLE FOR CAMERA POSITION
    public GameObject camPos1, camPos2, camPos3;

    //VARIABLE FOR BRAKE AUDIO
    public AudioClip skidSound;

    //VARIABLES FOR OVERTAKE
    public GUITexture otTexture;

    //DEATH METHOD
    public Transform backAnchor;
    /// <summary>
    /// Either 1 or -1, picked in OnEnable. It sets the side the car spins and slides toward on game
    /// over.
    /// </summary>
    public float rotateDir;
    Transform thisTrans;

    /// <summary>
    /// Tilt reading x times 1.5, used only for the body lean in tilt mode.
    /// </summary>
    float inputxVal;
    /// <summary>
    /// Right steering amount from 0 to 1. It rises 0.07 per held frame and falls 0.1 per released
    /// frame, both clamped by Mathf.Lerp. HandleMe moves the car right while it exceeds 0.1.
    /// </summary>
    float rightVal;
    float leftval;
    public GameObject car_body;
    /// <summary>
    /// True while a right-steer input is held this frame. When false, ButtonControl decays rightVal
    /// and rightRVal.
    /// </summary>
    bool rightPress;
    bool leftPress;
    /// <summary>
    /// Index of the touch that last held the right button. Only that touch index can clear
    /// rightPress, so another finger lifting elsewhere does not cancel steering.
    /// </summary>
    int currentPosR;
    int currentPosL;
    /// <summary>
    /// Static and loaded from the "TutorialMode" preference in Start. ShowTutorial's last step sets
    /// it and saves it.
    /// </summary>
    public static bool IsTutorialComplete;
    /// <summary>
    /// Current tutorial step from 0 to 5. Input handlers accept a step's button only while tCount
    /// equals that step, unless the tutorial is complete.
    /// </summary>
    public int tCount;
    public GUIText[] tutorialText;
    /// <summary>
    /// Lean amount mirroring rightVal while held. It decays 0.07 per frame instead of 0.1, so the
    /// body straightens more slowly than the car stops drifting.
    /// </summary>
    float rightRVal;
    float leftRVal;
    /// <summary>
    /// Alternative camera target used by view 3 in ChangeCamView.
    /// </summary>
    public Transform driverview;
    /// <summary>
    /// Booster target value: 0 while accelerating normally, 1 once the booster fires. endProgress
    /// is lerped toward it.
    /// </summary>
    float progress;
    /// <summary>
    /// Booster meter value, starting at 1. Accelerate drains it slowly toward 0. The booster can
    /// fire only after it drops below 0.1, and it ends once the meter climbs back above 0.9.
    /// </summary>
    float endProgress;
    public int p, q, r, s;
    /// <summary>
    /// True from the booster press until the meter refills past 0.9. While true, Accelerate and
    /// DeAccelerate leave the Animator speed to OnGUI.
    /// </summary>
    bool boosterused;
    bool breakDown;
    /// <summary>
    /// Sideways speed ramps. Moving one way grows that ramp and shrinks the other, so reversing
    /// direction starts again from a low speed.
    /// </summary>
    float speedIncL;
    float speedIncR;

    void OnEnable()
    {
        // Random.Range with ints excludes the upper bound, so it returns -4 to 3. Only 1, 2 and 3
        // are above 0, so rotateDir is 1 with odds 3 in 8.
        if(Random.Range(-4, 4)>0)
        {
            rotateDir = 1f;
        }
        else
        {
            rotateDir = -1f;
        }
        thisTrans = transform;
    }
    void Start()
    {
        // A full meter, so the booster is unavailable until acceleration has drained it below 0.1.
        endProgress = 1f;
        cam = GameObject.FindGameObjectWithTag("MainCamera");

        //CAMERA POSITIONS
        camPrePos = new Vector3(camPos1.transform.position.x,camPos1.transform.position.y, camPos1.transform.position.z);
        // Lowered and pushed-back variant of the first camera anchor. The other two anchors get
        // half these offsets.
        camBackPos = new Vector3(camPos1.transform.position.x, camPos1.transform.position.y-1, camPos1.transform.position.z+2);
        camPrePos2 = new Vector3(camPos2.transform.position.x, camPos2.transform.position.y, camPos2.transform.position.z);
        camBackPos2 = new Vector3(camPos2.transform.position.x, camPos2.transform.position.y-0.5f, camPos2.transform.position.z+1);
        camPrePos3 = new Vector3(camPos3.transform.position.x, camPos3.transform.position.y, camPos3.transform.position.z);
        camBackPos3 = new Vector3(camPos3.transform.position.x, camPos3.transform.position.y-0.5f, camPos3.transform.position.z+1);

        Boostereffect.SetActive(false);
        // Starts with the brake-camera flag set; the first Accelerate call clears it.
        BrakeCam();
        // Baseline displayed speed, which DeAccelerate and Brake treat as the floor.
        currentDisplaySpeed = 10;
        MaxCarSpeed();
        // Assigned before CheckForInputType below, which dereferences mee.
        mee = this;
        Input.multiTouchEnabled = true;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Starts true, so ButtonControl does not call DeAccelerate until the accelerate button is
        // first released.
        isAccelarating = true;

        // Stretches the tutorial backdrop over the whole screen in pixels.
        tutorialBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // Rescales each button from its authored 800x1280 size to this screen through scaledRect.
        // For example, a 100-pixel-wide texture becomes 200 pixels on a 1600-pixel-wide screen.
        rightGui.pixelInset = scaledRect(0, 0, rightGui.gameObject.guiTexture.pixelInset.width, rightGui.gameObject.guiTexture.pixelInset.height);
        leftGui.pixelInset = scaledRect(0, 0, leftGui.gameObject.guiTexture.pixelInset.width, leftGui.gameObject.guiTexture.pixelInset.height);
        mobileTilt.pixelInset = scaledRect(0, 0, mobileTilt.gameObject.guiTexture.pixelInset.width, mobileTilt.gameObject.guiTexture.pixelInset.height);
        buttons.pixelInset = scaledRect(0, 0, buttons.gameObject.guiTexture.pixelInset.width, buttons.gameObject.guiTexture.pixelInset.height);
        accelerationBtn.pixelInset = scaledRect(0, 0, accelerationBtn.gameObject.guiTexture.pixelInset.width, accelerationBtn.gameObject.guiTexture.pixelInset.height);
        brake.pixelInset = scaledRect(0, 0, brake.gameObject.guiTexture.pixelInset.width, brake.gameObject.guiTexture.pixelInset.height);

        camView.pixelInset = scaledRect(0, 0, camView.gameObject.guiTexture.pixelInset.width, camView.gameObject.guiTexture.pixelInset.height);

        for (int i = 0; i < tutorialText.Length; i++)
        {
            // Font size scales with screen width: 800 pixels gives size 32.
            tutorialText[i].fontSize = Screen.width / 25;
        }

        canOvertake = true;

        // Overtake banner sized to one third of the width and one ninth of the height.
        otTexture.pixelInset = new Rect(0, 0, Screen.width / 3, Screen.height / 9);

        CheckForInputType();

        // A stored 0 means the tutorial has not been finished; ShowTutorial step 5 stores 1.
        if (PlayerPrefs.GetInt("TutorialMode") == 0)
        {
            PlayerCar.IsTutorialComplete = false;
        }
        else
        {
            PlayerCar.IsTutorialComplete = true;
        }

        // Resets the camera counter each run. ChangeCamView pre-increments it, so the first tap
        // selects view 2.
        PlayerPrefs.SetInt("currentCam", 1);
    }
    /// <summary>
    /// Applies the saved control mode. Tilt hides both steering buttons and moves the brake to x
    /// 0.1; button mode shows them and moves the brake to x 0.67. Any other stored string leaves
    /// the layout unchanged.
    /// </summary>
    private void CheckForInputType()
    {
        if (PlayerPrefs.GetString("controllerInput") == "tilt")
        {
            leftGui.enabled = false;
            rightGui.enabled = false;

            brake.transform.position = new Vector3(0.1f, brake.transform.position.y, brake.transform.position.z);
        }
        else if (PlayerPrefs.GetString("controllerInput") == "button")
        {
            leftGui.enabled = true;
            rightGui.enabled = true;
            mee.brake.transform.position = new Vector3(0.67f, brake.transform.position.y, brake.transform.position.z);
        }
    }
    /// <summary>
    /// Maps CarSelection.currentCar to a displayed top speed, from 190 for car 1 up to 380 for car
    /// 10. Any other value falls back to 190.
    /// </summary>
    void MaxCarSpeed()
    {
        if (CarSelection.currentCar == 1)
        {
            maxDisplaySpeed = 190;
        }
        
        else if (CarSelection.currentCar == 2)
        {
            maxDisplaySpeed = 205;
        }
        else if (CarSelection.currentCar == 3)
        {
            maxDisplaySpeed = 220;
        }
        else if (CarSelection.currentCar == 4)
        {
            maxDisplaySpeed = 240;
        }
        else if (CarSelection.currentCar == 5)
        {
            maxDisplaySpeed = 250;
        }
        else if (CarSelection.currentCar == 6)
        {
            maxDisplaySpeed = 270;
        }
        else if (CarSelection.currentCar == 7)
        {
            maxDisplaySpeed = 300;
        }
        else if (CarSelection.currentCar == 8)
        {
            maxDisplaySpeed = 330;
        }
        else if (CarSelection.currentCar == 9)
        {
            maxDisplaySpeed = 350;
        }
        else if (CarSelection.currentCar == 10)
        {
            maxDisplaySpeed = 380;
        }
        else
        {
            maxDisplaySpeed = 190;
        }
    }
    /// <summary>
    /// Converts displayed speed into AIChash.accelSpeed. The ranges share their end points and
    /// later checks overwrite earlier ones, so exactly 11 gives 20, exactly 50 gives 5, and exactly
    /// 130 gives -2.
    /// </summary>
    void CheckAIChashSpeed()
    {
        if (currentDisplaySpeed <= 11)
        {
            AIChash.accelSpeed = 30f;
        }
        if (currentDisplaySpeed >= 11 && currentDisplaySpeed <= 50)
        {
            AIChash.accelSpeed = 20;
        }
        if (currentDisplaySpeed >= 50 && currentDisplaySpeed <= 130)
        {
            AIChash.accelSpeed = 5;
        }
        if (currentDisplaySpeed >= 130)
        {
                AIChash.accelSpeed = -2;
        }
    }
    /// <summary>
    /// Per-frame order matters. HandleMe steers from the values ButtonControl left on the previous
    /// frame, then ButtonControl reads input and changes speed, then the AI speed is derived from
    /// the updated display speed.
    /// </summary>
    void Update()
    {
        if (PlayArea.mee.GameIsStarted)
        {
            HandleMe();

            ButtonControl();
            CheckAIChashSpeed();

            if(isgameover)
            {
                // Crash animation: the back anchor spins to 50 and 70 degrees and slides 10 units
                // sideways, both signed by rotateDir.
                iTween.RotateTo(backAnchor.gameObject, new Vector3(0, 50*rotateDir, 70*rotateDir), 1f);
                iTween.MoveTo(backAnchor.gameObject, thisTrans.position+new Vector3(10f*rotateDir,0, 0.5f), 2f);
                isgameover = false;
                // Gives the crash tween one second before GoDelay changes scene.
                Invoke("GoDelay", 1f);
            }
        }

    }

    void GoDelay()
    {
        Application.LoadLevel("Gameover");
    }
    /// <summary>
    /// Desktop version of ButtonControl. The arrows steer with the same 0.07 ramp, and Up
    /// accelerates while held; when Up is not held, DeAccelerate runs every frame. Space brakes,
    /// and mouse clicks on the textures drive the same tutorial steps as touches.
    /// </summary>
    void KeyBoardControls()
    {
        //CHANGE CAMERA VIEW
        if (camView.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            if (IsTutorialComplete || tCount == 0)
            {
                ChangeCamView();
            }
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Mathf.Lerp clamps its factor to 0..1, so this adds 0.07 per frame and caps at 1.
            // Fifteen held frames would reach 1.05, which clamps to 1.
            leftval = Mathf.Lerp(0, 1, leftval + 0.07f);
            leftRVal = leftval;
            leftPress = true;
        }
        else
        {
            leftPress = false;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            rightVal = Mathf.Lerp(0, 1, rightVal + 0.07f);
           rightRVal = rightVal;
           rightPress = true;
        }
        else
        {
            rightPress = false;
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            isAccelarating = true;
            Accelerate();
        }
        else
        {
            isAccelarating = false;
            DeAccelerate();
        }

        if (Input.GetKey(KeyCode.Space))
        {
            Brake();
            BrakeEffectDown();
        }

        if (accelerationBtn.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonUp(0))
        {
            // Releasing accelerate counts as tutorial step 3. The step moves to 4 and highlights
            // the brake.
            if (IsTutorialComplete || tCount == 3)
            {
                isAccelarating = false;
                DeAccelerate();

                if (!IsTutorialComplete)
                {
                    tCount = 4;
                    ShowTutorial();
                }

                iTween.ScaleTo(accelerationBtn.gameObject, iTween.Hash("x", 0.02f, "y", 0.02f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
        }
        if (accelerationBtn.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            iTween.ScaleTo(accelerationBtn.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0.0f, "delay", 0, "easetype", "spring"));
        }


        if (brake.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            if (IsTutorialComplete || tCount == 4)
            {
                Brake();

                if (!IsTutorialComplete)
                {
                    tCount = 5;
                    ShowTutorial();
                }
            }
        }
    }

    /// <summary>
    /// Cycles the follow camera through four views stored in the "currentCam" preference. The value
    /// is incremented first, then used, so from 1 the next views are 2 (distance 5, height 3), 3
    /// (driver view, 8.4 and 1.3) and 4 (8 and 5). After view 4 the stored value drops to 0, so the
    /// next tap gives view 1 (6 and 8).
    /// </summary>
    void ChangeCamView()
    {
        PlayerPrefs.SetInt("currentCam", PlayerPrefs.GetInt("currentCam") + 1);
        switch (PlayerPrefs.GetInt("currentCam"))
        {
            case 1:
                PlayerPrefs.SetInt("currentCam", 1);
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().target = transform;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().distance = 6f;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().height = 8f;
                break;
            case 2:
                PlayerPrefs.SetInt("currentCam", 2);
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().target = transform;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().distance = 5f;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().height = 3f;
                break;
            case 3:
                PlayerPrefs.SetInt("currentCam", 3);
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().distance = 8.4f;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().height = 1.3f;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().target = driverview;
                break;
            case 4:
                PlayerPrefs.SetInt("currentCam", 4);
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().target = transform;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().distance = 8f;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow1>().height = 5f;
                break;
        }

        // Completing one pass through the views also finishes tutorial step 0.
        if (PlayerPrefs.GetInt("currentCam") >= 4)
        {
            PlayerPrefs.SetInt("currentCam", 0);
            if (!IsTutorialComplete)
            {
                tCount = 1;
                ShowTutorial();
            }
        }
    }

    /// <summary>
    /// Shows the tutorial panel for the current tCount. Each step brings the highlighted control
    /// forward by raising its z, sends the previous one back to 1, and swaps which tutorial text is
    /// enabled. Within this class, ChangeCamView sets tCount to 1, the accelerate release sets it
    /// to 4 and the brake sets it to 5.
    /// </summary>
    public void ShowTutorial()
    {
        switch (tCount)
        {
            case 0:
                tutorialBg.gameObject.SetActive(true);
                camView.transform.position = new Vector3(camView.transform.position.x,camView.transform.position.y, 3);
                tutorialText[0].guiText.enabled = true;
                break;
            case 1:
                pause.transform.position = new Vector3(pause.transform.position.x, pause.transform.position.y, 3);
                camView.transform.position = new Vector3(camView.transform.position.x, camView.transform.position.y, 1);
                tutorialText[0].guiText.enabled = false;
                tutorialText[1].guiText.enabled = true;
                break;
            case 2:
                pause.transform.position = new Vector3(pause.transform.position.x, pause.transform.position.y, 1);
                tutorialBg.transform.position = new Vector3(tutorialBg.transform.position.x, tutorialBg.transform.position.y, 8);
                resume.transform.position = new Vector3(resume.transform.position.x, resume.transform.position.y, 9);
                tutorialText[2].transform.position = new Vector3(tutorialText[2].transform.position.x, tutorialText[2].transform.position.y, 9);
                tutorialText[0].guiText.enabled = false;
                tutorialText[1].guiText.enabled = false;
                // Step 2's text uses a larger font than the width/25 set in Start.
                tutorialText[2].fontSize = Screen.width / 20;
                tutorialText[2].guiText.enabled = true;
                break;
            case 3:
                accelerationBtn.transform.position = new Vector3(accelerationBtn.transform.position.x, accelerationBtn.transform.position.y, 3);
                tutorialBg.transform.position = new Vector3(tutorialBg.transform.position.x, tutorialBg.transform.position.y, 2);
                resume.transform.position = new Vector3(resume.transform.position.x, resume.transform.position.y, 6);
                tutorialText[2].transform.position = new Vector3(tutorialText[2].transform.position.x, tutorialText[2].transform.position.y, 1);
                tutorialText[0].guiText.enabled = false;
                tutorialText[1].guiText.enabled = false;
                tutorialText[2].guiText.enabled = false;
                tutorialText[3].guiText.enabled = true;
                break;
            case 4:
                accelerationBtn.transform.position = new Vector3(accelerationBtn.transform.position.x, accelerationBtn.transform.position.y, 1);
                brake.transform.position = new Vector3(brake.transform.position.x, brake.transform.position.y, 3);
                tutorialText[0].guiText.enabled = false;
                tutorialText[1].guiText.enabled = false;
                tutorialText[2].guiText.enabled = false;
                tutorialText[3].guiText.enabled = false;
                tutorialText[4].guiText.enabled = true;
                break;
            case 5:
                brake.transform.position = new Vector3(brake.transform.position.x, brake.transform.position.y, 1);
                tutorialText[0].guiText.enabled = false;
                tutorialText[1].guiText.enabled = false;
                tutorialText[2].guiText.enabled = false;
                tutorialText[3].guiText.enabled = false;
                tutorialText[4].guiText.enabled = false;
                tutorialBg.gameObject.SetActive(false);
                // The last step hides the backdrop and saves completion, so later runs start with
                // the tutorial finished.
                IsTutorialComplete = true;
                PlayerPrefs.SetInt("TutorialMode", 1);
                break;
        }
    }

    /// <summary>
    /// Handles every touch on every frame. Each touch index i is paired with the mouse-button state
    /// of the same index to detect press, hold and release over each texture. A first loop handles
    /// steering and a second handles the other buttons. Then steering decays for released sides and
    /// speed falls when not accelerating.
    /// </summary>
    void ButtonControl()
    {
        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);


            // Holding the right button ramps rightVal by 0.07 per frame and records which touch
            // holds it.
            if (rightGui.GetScreenRect().Contains(touch.position) && Input.GetMouseButton(i))
            {
                rightVal = Mathf.Lerp(0, 1, rightVal + 0.07f);
                rightRVal = rightVal;
                rightPress = true;
                currentPosR = i;
            }
            else if (currentPosR == i)
            {
                rightPress = false;

            }

            if (leftGui.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonUp(i))
            {
                // Release and press pulses change the button's scale as visual feedback.
                iTween.ScaleTo(leftGui.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
            if (leftGui.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonDown(i))
            {
                iTween.ScaleTo(leftGui.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }

            if (rightGui.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonUp(i))
            {
                iTween.ScaleTo(rightGui.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }
            if (rightGui.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonDown(i))
            {
                iTween.ScaleTo(rightGui.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }

            if (leftGui.GetScreenRect().Contains(touch.position) && Input.GetMouseButton(i))
            {
                leftval = Mathf.Lerp(0, 1, leftval + 0.07f);
                leftRVal = leftval;
                leftPress = true;
                currentPosL = i;
            }
            else if (currentPosL == i)
            {
                leftPress = false;

            }
        }


        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);

            // Releasing accelerate always slows down once. During the tutorial, it counts only at
            // step 3.
            if (accelerationBtn.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonUp(i))
            {
                if (IsTutorialComplete || tCount == 3)
                {
                    isAccelarating = false;
                    DeAccelerate();

                    if (!IsTutorialComplete)
                    {
                        tCount = 4;
                        ShowTutorial();
                    }

                    iTween.ScaleTo(accelerationBtn.gameObject, iTween.Hash("x", 0.02f, "y", 0.02f, "time", 0.0f, "delay", 0, "easetype", "spring"));
                }
            }

            if (accelerationBtn.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonDown(i))
            {
                iTween.ScaleTo(accelerationBtn.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0.0f, "delay", 0, "easetype", "spring"));
            }

            if (camView.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonDown(i))
                if (IsTutorialComplete || tCount == 0)
                {
                    print(PlayerPrefs.GetInt("currentCam"));
                    ChangeCamView();
                }

            // Held accelerate raises speed each frame. Release clears isAccelarating, so the
            // trailing check below keeps decelerating afterward.
            if (accelerationBtn.GetScreenRect().Contains(touch.position) && Input.GetMouseButton(i))
            {
                isAccelarating = true;
                Accelerate();
            }

            // Tapping the tilt icon switches between the "tilt" and "button" modes and saves the
            // choice. CheckForInputType then moves the controls to match.
            if (mobileTilt.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonDown(i))
            {
                print(PlayerPrefs.GetString("controllerInput"));
                if (PlayerPrefs.GetString("controllerInput") == "tilt")
                {
                    PlayerPrefs.SetString("controllerInput", "button");
                }
                else if (PlayerPrefs.GetString("controllerInput") == "button")
                {
                    PlayerPrefs.SetString("controllerInput", "tilt");
                }
                CheckForInputType();
            }
            // Brake is applied on every held frame, not just on the press, so holding it keeps
            // cutting speed.
            if (brake.GetScreenRect().Contains(touch.position) && Input.GetMouseButton(i))
            {
                Brake();
            }

           
            if (brake.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonUp(i))
            {
                if (IsTutorialComplete || tCount == 4)
                {
                    iTween.ScaleTo(brake.gameObject, iTween.Hash("x", 0.02f, "y", 0.02f, "time", 0.0f, "delay", 0, "easetype", "linear"));

                    if (!IsTutorialComplete)
                    {
                        tCount = 5;
                        ShowTutorial();
                    }
                }
            }

            if (brake.GetScreenRect().Contains(touch.position) && Input.GetMouseButtonDown(i))
            {
                // The skid sound plays once per press, at the camera's position.
                AudioSource.PlayClipAtPoint(skidSound, GameObject.FindWithTag("MainCamera").transform.position);
                iTween.ScaleTo(brake.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "time", 0.0f, "delay", 0, "easetype", "linear"));
            }

            if (brake.GetScreenRect().Contains(touch.position) && Input.GetMouseButton(i))
            {
                BrakeEffectDown();
            }
        }

        if (!leftPress)
        {
            // Released steering decays by 0.1 per frame, clamped at 0. From 1 it reaches 0 after
            // ten frames, and drops below HandleMe's 0.1 threshold after nine.
            leftval = Mathf.Lerp(0, 1, leftval - 0.1f);
            leftRVal = Mathf.Lerp(0, 1, leftRVal - 0.07f);
        }
        if (!rightPress)
        {
            rightVal = Mathf.Lerp(0, 1, rightVal - 0.1f);
            rightRVal = Mathf.Lerp(0, 1, rightRVal - 0.07f);
        }
        // Decelerates on every frame accelerate is not held.
        if (!isAccelarating)
        {
            DeAccelerate();
        }

    }

    //BOOSTER METHODS
    void OnGUI()
    {
        // Scales all GUI drawing from an 800x1280 design to the screen, so the booster rectangles
        // below use design coordinates.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / buildTexPageWidth, Screen.height / buildTexPageHeight, 1f));
        if(IsTutorialComplete && !GamePause.gamePause)
        {
            if (GUI.Button(new Rect(710, 950, 75, 75), "", boosterfill))
            {
                // The booster fires only when the meter has drained below 0.1 and no boost is
                // active. The cap rises by 30 for the boost's length.
                if (endProgress < 0.1f && !boosterused)
                {
                    progress = 1;
                    boosterused = true;

                    print("Booster Used");

                    maxDisplaySpeed += 30;
                }
            }


            // Clips the booster graphic to endProgress times 75 design pixels of height, so the
            // visible part tracks the meter.
            GUI.BeginGroup(new Rect(710, 950, 75, endProgress * 75));
            GUI.Button(new Rect(0, 0, 75, 75), "", booster);
            GUI.EndGroup();
        }

        // OnGUI runs once per GUI event. Returning on anything but Repaint keeps the boost updates
        // below to one step per repaint.
        if (Event.current.type != EventType.Repaint) return;
        if (boosterused)
        {
            if (!Boostereffect.activeInHierarchy)
            {
                Boostereffect.SetActive(true);
            }
            // Refills the meter toward 1 faster than Accelerate drains it (0.4 against 0.05). With
            // deltaTime 0.02, each repaint closes 0.8% of the gap.
            endProgress = Mathf.Lerp(endProgress, progress, Time.deltaTime * 0.4f);

            if (GameObject.Find("PlayArea").GetComponent<Animator>().speed < PlayArea.mee.maxSpeed)
            {
                // During the boost, the Animator speed climbs 0.12 per repaint until it reaches
                // PlayArea.mee.maxSpeed. The result is copied into the shared globalSpeed.
                GameObject.Find("PlayArea").GetComponent<Animator>().speed += 0.12f;
                PlayArea.globalSpeed = GameObject.Find("PlayArea").GetComponent<Animator>().speed;
            }

            if (currentDisplaySpeed <= maxDisplaySpeed)
            {
                currentDisplaySpeed = currentDisplaySpeed + 0.5f;
            }


            // The boost ends once the meter passes 0.9, and the 30 added to the cap is taken back.
            // The display speed may then sit above the restored cap.
            if (endProgress > 0.9)
            {
                boosterused = false;

                maxDisplaySpeed -= 30;
            }

        }
        else
        {
            Boostereffect.SetActive(false);
        }
    }

    /// <summary>
    /// Called once per frame while accelerate is held. Outside a boost, it drains the meter toward
    /// 0 and raises the Animator speed by 0.05 up to maxSpeed. It always releases the brake flags
    /// and raises the display speed.
    /// </summary>
    void Accelerate()
    {
        if (!boosterused)
        {
            progress = 0;
            endProgress = Mathf.Lerp(endProgress, progress, Time.deltaTime * 0.05f);

            if (GameObject.Find("PlayArea").GetComponent<Animator>().speed < PlayArea.mee.maxSpeed)
            {
                GameObject.Find("PlayArea").GetComponent<Animator>().speed += 0.05f;
                PlayArea.globalSpeed = GameObject.Find("PlayArea").GetComponent<Animator>().speed;
            }
        }
        

        BrakeEffectUp();
        // The cap is checked before adding, so the speed can overshoot by one step. For example,
        // 190 with a cap of 190 becomes 190.3. Below 100 the step is 0.5; above 100 it is 0.3.
        if (currentDisplaySpeed <= maxDisplaySpeed)
        {
            if (currentDisplaySpeed <= 100)
            {
                currentDisplaySpeed = currentDisplaySpeed + 0.5f;
            }
            else
            {
                currentDisplaySpeed = currentDisplaySpeed + 0.3f;
            }
        }

    }

    /// <summary>
    /// Outside a boost, lowers the Animator speed by 0.05 while it is at least minSpeed, and the
    /// display speed by 0.5 while it is above 10. During a boost it does nothing, so the boost
    /// cannot be cancelled by letting go.
    /// </summary>
    void DeAccelerate()
    {
        if (!boosterused)
        {
            if (GameObject.Find("PlayArea").GetComponent<Animator>().speed >= PlayArea.mee.minSpeed)
            {
                GameObject.Find("PlayArea").GetComponent<Animator>().speed -= 0.05f;
                PlayArea.globalSpeed = GameObject.Find("PlayArea").GetComponent<Animator>().speed;
            }
            // Starting from 10.3, one step gives 9.8, below the 10 baseline; this check only
            // blocks further steps.
            if (currentDisplaySpeed > 10)
                currentDisplaySpeed = currentDisplaySpeed - 0.5f;

            BrakeCam();
        }
    }

    /// <summary>
    /// Cuts the Animator speed by 0.3 when it is at least minSpeed, and cuts the display speed by
    /// 10, clamped to 10. For example, 15 becomes 5 and then 10. Unlike DeAccelerate, it works
    /// during a boost.
    /// </summary>
    public void Brake()
    {
        if (GameObject.Find("PlayArea").GetComponent<Animator>().speed >= PlayArea.mee.minSpeed)
        {
            GameObject.Find("PlayArea").GetComponent<Animator>().speed -= 0.3f;
            PlayArea.globalSpeed = GameObject.Find("PlayArea").GetComponent<Animator>().speed;
            isBrake = true;
            isAccelarating = false;
        }
                

        if (currentDisplaySpeed > 10)
        {
            currentDisplaySpeed = currentDisplaySpeed - 10;
            if (currentDisplaySpeed < 10)
            {
                currentDisplaySpeed = 10;
            }

        }
    }

    /// <summary>
    /// Sets the brake-camera flag; BrakeReleaseCam clears it.
    /// </summary>
    void BrakeCam()
    {
        if (!breakDown)
        {
            breakDown = true;
        }
    }

    void BrakeReleaseCam()
    {
        if (breakDown)
        {
            breakDown = false;
        }
    }

    void BrakeEffectDown()
    {
        BrakeCam();
    }

    void BrakeEffectUp()
    {
        isBrake = false;
        
        BrakeReleaseCam();

    }

    /// <summary>
    /// Steers according to the saved control mode, read on every frame. Button mode moves once the
    /// ramp passes 0.1 and leans the body by 7 times the difference of the two lean values, between
    /// -7 and 7 degrees. Tilt mode passes the signed tilt to MoveRightByTilte, which handles both
    /// directions.
    /// </summary>
    void HandleMe()
    {

        if (PlayerPrefs.GetString("controllerInput") == "button")
        {
                if (rightVal > 0.1)
                {
                    MoveRight();
                }
                if (leftval > 0.1)
                {
                    MoveLeft();
                }

            car_body.transform.eulerAngles = new Vector3(270, 0, 7 * rightRVal + 7 * -leftRVal);

        }
        if (PlayerPrefs.GetString("controllerInput") == "tilt")
        {
            // Tilt lean is 10.5 degrees per unit of tilt, since 7 times 1.5 is 10.5.
            inputxVal = Input.acceleration.x * 1.5f;

                MoveRightByTilte(Input.acceleration.x * 3);

            car_body.transform.eulerAngles = new Vector3(270, 0, 7 * inputxVal);
            
        }
    }

    /// <summary>
    /// Tilt steering keeps the car between x -8.1 and 2.52. Inside that range it moves by the
    /// signed tilt. Past either edge, it moves only when the tilt points back inward. The ramp
    /// grows by 2, so with speed 2 it goes 0, 2, 4.
    /// </summary>
    void MoveRightByTilte(float val)
    {
        if (speedIncR <= speed)
        {
            speedIncR += 2f;
        }

        if (speedIncL >= 0)
        {
            speedIncL -= 2f;
        }

        if (gameObject.transform.position.x >= -8.1f)
        {
            if (gameObject.transform.position.x <= 2.52f)
            {
                transform.Translate(Vector3.right * speedIncR * val * Time.deltaTime * 0.8f);
            }
        }

        if (gameObject.transform.position.x >= 2.52f && val < 0)
        {
            transform.Translate(Vector3.right * speedIncR * val * Time.deltaTime * 0.8f);

        }

         if (gameObject.transform.position.x <= -8.1f && val > 0)
        {
            transform.Translate(Vector3.right * speedIncR * val * Time.deltaTime * 0.8f);

        }

        if (gameObject.transform.position.x >= 2.52f)
        {
            rightVal = 0;
            // Both ends of each LerpAngle are the same, so the result is simply 270, 0, 0, the
            // body's upright pose. At an edge the lean is reset and the steering value cleared.
            float xAngle = Mathf.LerpAngle(270, 270, 2);
            float yAngle = Mathf.LerpAngle(0, 0, 2);
            float zAngle = Mathf.LerpAngle(0, 0, 2);
            car_body.transform.eulerAngles = new Vector3(xAngle, yAngle, zAngle);
        }

        if (gameObject.transform.position.x <= -8.1f)
        {
            float xAngle = Mathf.LerpAngle(270, 270, 2);
            float yAngle = Mathf.LerpAngle(0, 0, 2);
            float zAngle = Mathf.LerpAngle(0, 0, 2);
            car_body.transform.localEulerAngles = new Vector3(xAngle, yAngle, zAngle);
            leftval = 0;
        }
    }

    /// <summary>
    /// Button-style left move with a tilt factor. It ramps speedIncL by 2, translates while x is at
    /// least -8.1, and resets the lean at the left edge.
    /// </summary>
    void MoveLeftByTilte(float val)
    {
        if (speedIncL <= speed)
        {
            speedIncL += 2f;
        }

        if (speedIncR >= 0)
        {
            speedIncR -= 2f;
        }

        if (gameObject.transform.position.x >= -8.1f)
        {
            transform.Translate(Vector3.left * speedIncL * val * Time.deltaTime * 0.8f);
        }

        if (gameObject.transform.position.x <= -8.1f)
        {
            float xAngle = Mathf.LerpAngle(270, 270, 2);
            float yAngle = Mathf.LerpAngle(0, 0, 2);
            float zAngle = Mathf.LerpAngle(0, 0, 2);
            car_body.transform.localEulerAngles = new Vector3(xAngle, yAngle, zAngle);
            leftval = 0;
        }
    }

    /// <summary>
    /// Ramps the left speed by 1.5 per call while shrinking the right ramp, then moves left while x
    /// is at least -8.1. At the edge it straightens the body and zeroes leftval, so HandleMe stops
    /// calling it until the input ramps up again.
    /// </summary>
    void MoveLeft()
    {
        if (speedIncL <= speed)
        {
            speedIncL += 1.5f;
        }

        if (speedIncR >= 0)
        {
            speedIncR -= 1.5f;
        }

        if (gameObject.transform.position.x >= -8.1f)
        {
            transform.Translate(Vector3.left * speedIncL * Time.deltaTime * 0.8f);
        }

        if (gameObject.transform.position.x <= -8.1f)
        {
            float xAngle = Mathf.LerpAngle(270, 270, 2);
            float yAngle = Mathf.LerpAngle(0, 0, 2);
            float zAngle = Mathf.LerpAngle(0, 0, 2);
            car_body.transform.localEulerAngles = new Vector3(xAngle, yAngle, zAngle);
            leftval = 0;
        }
    }

    /// <summary>
    /// Mirror of MoveLeft for the right edge at x 2.52.
    /// </summary>
    void MoveRight()
    {
        if (speedIncR <= speed)
        {
            speedIncR += 1.5f;
        }

        if (speedIncL >= 0)
        {
            speedIncL -= 1.5f;
        }

        if (gameObject.transform.position.x <= 2.52f)
        {
            transform.Translate(Vector3.right * speedIncR * Time.deltaTime * 0.8f);
        }

        if (gameObject.transform.position.x >= 2.52f)
        {
            rightVal = 0;
            float xAngle = Mathf.LerpAngle(270, 270, 2);
            float yAngle = Mathf.LerpAngle(0, 0, 2);
            float zAngle = Mathf.LerpAngle(0, 0, 2);
            car_body.transform.eulerAngles = new Vector3(xAngle, yAngle, zAngle);
        }
    }
    /// <summary>
    /// Hitting a border collider brakes on the frame of impact.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "border")
        {
            Brake();
        }
    }

    void overTakePopup()
    {
        // Tweens the overtake banner to viewport x 0; the method below sends it back to -0.5.
        iTween.MoveTo(otTexture.gameObject, iTween.Hash("x", 0f, "time", 0.5f, "delay", 0, "easetype", "spring"));
    }
    void overTakeBackPopup()
    {

        iTween.MoveTo(otTexture.gameObject, iTween.Hash("x", -0.5f, "time", 0.5f, "delay", 0, "easetype", "spring"));
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "border")
        {
            isAccelarating = false;
            print("on trigger enter " + isAccelarating);
        }

        // An overtake counts only if at least one of the four AI cars is active and the player is
        // within 60 of the current cap. For car 1, whose cap is 190, that means 130 or more.
        if (other.gameObject.tag == "OverTakeTrigger" && canOvertake)
        {
            if (AICar2.mee.isActive || AICar3.mee.isActive || AICar4.mee.isActive || AICar5.mee.isActive)
            {
                if (currentDisplaySpeed >= (maxDisplaySpeed-60))
                {
                    HudText.mee.overTakes++;
                    // Adds to the running total saved in PlayerPrefs and to the on-screen counter.
                    PlayerPrefs.SetInt("overTakes", PlayerPrefs.GetInt("overTakes") + 1);

                    HudText.mee.OverTextGui.text = HudText.mee.overTakes.ToString();

                    // Spawns the "OTPopUp" resource at the trigger's position.
                    Instantiate(Resources.Load("OTPopUp"), other.transform.position,
                            Quaternion.AngleAxis(180, new Vector3(0, 0, 0)));
                }
            }
        }

    }

    /// <summary>
    /// Scales a rectangle from the 800x1280 design resolution to the current screen. Each call
    /// overwrites the shared static returnRect and returns it.
    /// </summary>
    public static Rect scaledRect(float x, float y, float width, float height)
    {
        x = (x  * Screen.width / customWidth);
        y = (y * Screen.height / customHeight);
        width = (width * Screen.width / customWidth);
        height = (height * Screen.height / customHeight);
        returnRect = new Rect(x, y, width, height);
        return returnRect;
    }

    static Rect returnRect;
    float buildTexPageWidth = 800;
    float buildTexPageHeight = 1280;
    static float customWidth = 800;
    static float customHeight = 1280;

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Sizes a texture as a fraction of the screen. For example, 400 wide on the 800 design
        // width becomes half the screen width.
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
