using UnityEngine;

/// <summary>
/// The static fields outlive scene loads, unlike instance fields.
/// </summary>
public class GlobalVar : MonoBehaviour {
	
	public static string gameType;
	public static string camMode;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
