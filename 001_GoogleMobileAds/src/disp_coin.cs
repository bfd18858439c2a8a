using UnityEngine;

public class disp_coin : MonoBehaviour {
	int coin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		coin = PlayerPrefs.GetInt("coins");
		// Pads to three digits: 7 → "007", 42 → "042", 150 → "150". It is re-read from prefs every
		// frame.
		if(coin<10)
			gameObject.GetComponent<TextMesh>().text = "00" + coin.ToString();
		else if(coin<100)
			gameObject.GetComponent<TextMesh>().text = "0" + coin.ToString();
		else
		gameObject.GetComponent<TextMesh>().text = coin.ToString();	
	}
}
