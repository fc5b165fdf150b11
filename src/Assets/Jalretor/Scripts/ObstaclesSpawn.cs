/*
 * Keeps one randomly chosen item of allItems active. It chooses again at Start and whenever a
 * collider named "targetBack" enters this trigger.
 */
using UnityEngine;

public class ObstaclesSpawn : MonoBehaviour {
	public GameObject[] allItems;
	private int randomItems;

	
	
	// Use this for initialization
	void Start ()  {

        SpawnItem();
	}
	private void SpawnItem()
	{
		
		// The int overload excludes the upper bound, so the index runs from 0 to Length-1.
		randomItems =Random.Range(0,allItems.Length);
		for(int i=0;i<allItems.Length;i++)
		{
			allItems[i].SetActive(false);
		}
		allItems[randomItems].SetActive(true);
	}
	void OnTriggerEnter(Collider other) {
		if(other.collider.name == "targetBack")
		{
			SpawnItem();		
		}
	}
}
