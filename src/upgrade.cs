using UnityEngine;

public class upgrade : MonoBehaviour {
    public GUIText dollor;
    public GUIText stars;
	// Use this for initialization
	void Start () {
        // Currency is the saved balance; a fresh install starts with startCurrency.
        Globalvar.currency = PlayerPrefs.GetInt("currency", Globalvar.startCurrency);
        dollor.text = string.Empty + Globalvar.currency;
        stars.text = string.Empty + Globalvar.stars;
	}
	
	// Update is called once per frame
	void Update () {
        // Refreshed every frame so pickups elsewhere show at once.
        dollor.text = string.Empty + Globalvar.currency;
        stars.text = string.Empty + Globalvar.stars;
	}
}
