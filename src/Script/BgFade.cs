using UnityEngine;

public class BgFade : MonoBehaviour {
	
	public static BgFade mee;
	
	// Use this for initialization
	void Start () {
		mee = this;
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		guiTexture.color = new Color(0, 0, 0, 0);
	}
	
	// the page goes dark before the next scene opens
	public void FadeOut () {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.5f, "delay", 0, "easetype", "linear"));
	}
}
