/*
 * Runs a store screen of six purchase buttons drawn as GUITextures. On mouse press, MovingControls
 * hit-tests the pointer against each button's screen rectangle. A hit swaps that button to an
 * orange texture, enlarges it to scale 0.01 and starts a Google Play in-app purchase for a SKU
 * taken from OBMENOInApps.Instance.allSkus. On mouse release, Update shrinks any button still
 * under the pointer back to 0.001. The orange texture is never restored in this class.
 */
using UnityEngine;

public class JStore : MonoBehaviour {

		GUITexture Store_Text;
		GUITexture noads, unlockguns, unlockgunslevels;
		GUITexture Exit_BT; 
		GUITexture Buy1, Buy2, Buy3;
		public GUITexture btn1,btn2,btn3,btn4,btn5,btn6,mg;
		
		
	Vector3 Store_Textpos = new Vector3(0.4f, 0.85f,2f);
	Vector3 noadspos = new Vector3(0.06f, 0.19f,1f);
	Vector3 unlockgunspos = new Vector3(0.36f, 0.19f,1f);
	Vector3 unlockgunslevelspos = new Vector3(0.66f, 0.19f,1f);
	Vector3 Exit_BTpos = new Vector3(0f, 0f,2f);
	Vector3 Buy1pos = new Vector3(0.11f, 0.15f,1f);
	Vector3 Buy2pos = new Vector3(0.42f, 0.15f,1f);
	Vector3 Buy3pos = new Vector3(0.71f, 0.15f,1f);
		public GameObject storeObj;
	/// <summary>
	/// While true, MovingControls ignores presses on all six purchase buttons; Start resets it to
	/// false.
	/// </summary>
	bool onTimeclick=false;
	bool mgamesclicked=false;
	
	
		// Use this for initialization
		void Start () {
				checkLocks ();
		onTimeclick=false;

		}

	void checkLocks()
	{
	}
	
	
		// Update is called once per frame
	
	void Update () {
		
		
		
		
		// A press may start a purchase. The release check below only resizes buttons.
		if(Input.GetMouseButtonDown(0))
		{
			
			MovingControls(Input.mousePosition);
			
			
		}
		
		// Only buttons under the pointer at release shrink back. A press that is dragged off its
		// button before release leaves that button at 0.01.
		if(Input.GetMouseButtonUp(0))
		{
			if (btn1.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.ScaleTo(btn1.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
				
				
			}
			if (btn2.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.ScaleTo(btn2.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
				
				
			}	
			if (btn3.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.ScaleTo(btn3.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
				
				
			}	
			if (btn4.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.ScaleTo(btn4.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
				
				
			}
			if (btn5.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.ScaleTo(btn5.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
				
				
			}
			if (btn6.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.ScaleTo(btn6.gameObject,iTween.Hash("x",0.001f,"y",0.001f,"time",0f,"delay",0,"easetype","spring"));
				
				
			}
		}
	}
		/// <summary>
		/// Every button is tested in turn with no early exit. Each rectangle that contains the
		/// press is highlighted and sends its own purchase request.
		/// </summary>
		private void MovingControls(Vector2 position){
				
				if(btn1.GetScreenRect().Contains(position)&&!onTimeclick)
				{
			btn1.guiTexture.texture=Resources.Load("Textures/noads_ornge")as Texture;
			// A time of 0 makes iTween apply the target scale at once, so the press feedback shows
			// on the same click.
			iTween.ScaleTo(btn1.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));

			print("Noads Buy");
			// Button 1 buys allSkus[0], and buttons 2 to 6 buy indexes 2 to 6. allSkus needs at
			// least seven entries, or that lookup throws.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
		}
		if(btn2.GetScreenRect().Contains(position)&&!onTimeclick)
		{
			btn2.guiTexture.texture=Resources.Load("Textures/50000_orange")as Texture;
			iTween.ScaleTo(btn2.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));
			print("4.99  Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
		}
		if(btn3.GetScreenRect().Contains(position)&&!onTimeclick)
		{
			btn3.guiTexture.texture=Resources.Load("Textures/100000_ornge")as Texture;
			iTween.ScaleTo(btn3.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));
			print("7.99  Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[3]);
		}
		if(btn4.GetScreenRect().Contains(position)&&!onTimeclick)
		{
			btn4.guiTexture.texture=Resources.Load("Textures/150000_ornge")as Texture;
			iTween.ScaleTo(btn4.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));
			print("9.99 Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[4]);
		}
		if(btn5.GetScreenRect().Contains(position)&&!onTimeclick)
		{
			btn5.guiTexture.texture=Resources.Load("Textures/200000_ornge")as Texture;
			iTween.ScaleTo(btn5.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));
			print("12.99 Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[5]);
		}		
		if(btn6.GetScreenRect().Contains(position)&&!onTimeclick)
		{
			btn6.guiTexture.texture=Resources.Load("Textures/300000_ornge")as Texture;
			iTween.ScaleTo(btn6.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0f,"delay",0,"easetype","spring"));
			print("19.99 Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[6]);
		}
		if(mg.GetScreenRect().Contains(position))
		{
		
		}

				
				
				
		}
}
