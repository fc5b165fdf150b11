/*
 * Shows a progress bar and then loads the scene named in the static levelName, which other scenes
 * set before loading this one; an empty or null name falls back to menuIntro. Update eases
 * progress toward 1, and OnGUI draws the bar and converts progress to the percentage Update
 * checks.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	public GUITexture bg;
    public GUITexture BgBlack;
    public GUITexture Title;
    public static string levelName;
    float progress;
    float endProgress;
    public int p;
    public int q;
    public int r;
    public int s;

    public GUIStyle fontStyle;
    public Texture[] LoadingBar;

    int proStatus = 0;

    private static float customWidth = 800;
    private static float customHeight = 1280;

    private static Rect returnRect;
    
	void Start ()
	{
        proStatus = 0;
        endProgress = 1f;

        if(levelName == string.Empty || levelName == null)
        {
            levelName = "menuIntro";
        }
        bg.pixelInset           = new Rect(0,0,Screen.width,Screen.height);
        BgBlack.pixelInset           = new Rect(0,0,Screen.width,Screen.height);
        Title.pixelInset = scaledRect(0,0, Title.gameObject.guiTexture.pixelInset.width, Title.gameObject.guiTexture.pixelInset.height);

        fontStyle.fontSize = 35;
        fontStyle.normal.textColor = Color.yellow;
    }
	
	void ChangeScene () 
	{
		Application.LoadLevel(levelName);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame closes 0.8·deltaTime of the remaining gap, so the bar slows near full; once
		// the rounded percentage exceeds 99, at progress of about 0.995, the level loads.
		progress = Mathf.Lerp(progress, endProgress, Time.deltaTime*.8f);
		
        if (proStatus > 99)
        { 
			Application.LoadLevel(levelName); 
        }
	}
    void OnGUI()
    {
        if (LoadingBar[0] == null) {
            return;
        }
        // Scales GUI drawing so the rectangles below are in 800×1280 design units.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(Screen.width/customWidth,Screen.height/customHeight,1f));
        GUI.DrawTexture(new Rect(80, 890, 650, 80), LoadingBar[0]);
        // The group is 650 times progress wide, clipping the full-width fill texture so only that
        // fraction shows.
        GUI.BeginGroup(new Rect(80, 888, 650*progress, 80));
        GUI.DrawTexture(new Rect(0f, 0f, 650, 80), LoadingBar[1]);
        GUI.EndGroup();
        proStatus = System.Convert.ToInt16(progress * 100);

        GUI.Label(new Rect(620,970,100,100), proStatus.ToString("0")+ " %",fontStyle);
    }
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
