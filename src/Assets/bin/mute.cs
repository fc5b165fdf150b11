/*
 * Toggles all game audio. A click released over this GUITexture flips the shared muted flag and
 * sets AudioListener.volume to 0 or 1. Every frame, the icon is redrawn from that flag.
 */
using UnityEngine;

public class mute : MonoBehaviour {

	/// <summary>
	/// Being static, this one flag is shared by every mute instance and readable by other scripts.
	/// </summary>
	public static bool muted =false;

	public Texture2D muteTex,unMuteTex;


	// Use this for initialization
	void Start () {
	
	}



	void MouseClicked(Vector3 pos){
		if ( guiTexture.GetScreenRect().Contains(pos) ) {
			iTween.ScaleTo(guiTexture.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));

			if(!muted)
			{

				muted =true;
				AudioListener.volume=0;
			}
			else
			{
				muted=false;
				AudioListener.volume=1;
			}
		}
		
	}
	
	
	void Update () {


		if(Input.GetMouseButtonUp(0))
		{
			
			MouseClicked(Input.mousePosition);
			
			
		}

				// Because the icon is reassigned every frame from the flag, a change to muted made
				// anywhere shows on the next frame.
				if(muted)
				{
		
			transform.guiTexture.texture=muteTex;
				}else
				{
			transform.guiTexture.texture=unMuteTex;
				}


		if (Input.GetMouseButtonDown (0)) {
						if (guiTexture.GetScreenRect ().Contains (Input.mousePosition)) {
				
								iTween.ScaleTo (guiTexture.gameObject, iTween.Hash ("x", 0.01f, "y", 0.01f, "time", 0f, "delay", 0, "easetype", "spring"));
						
			
						}
				}
	}


}
