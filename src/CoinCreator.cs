using UnityEngine;

public class CoinCreator : MonoBehaviour {
	public GameObject Coin;	

	// Use this for initialization
	void Start () {
		// Places the coin at this spawner but keeps the prefab's rotation.
		Instantiate (Coin, transform.position, Coin.transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
