using UnityEngine;

public class SelectRandomCar : MonoBehaviour {

	public GameObject[] cars;

	int randomNum;
	// Use this for initialization
	void Start () {
		
		for (int i=0; i<cars.Length; i++) {
			cars[i].SetActive(false);
		}
		
		// The integer Random.Range excludes the max, so cars must hold at least one entry.
		randomNum = Random.Range(0, cars.Length);
		
		cars[randomNum].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
