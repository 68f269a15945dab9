/*
 * Adds bought coins to the "money" value in PlayerPrefs and shows the new total; buy_no_ads sets
 * "has_ads" to 0, which stops the interstitial from showing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class IAP : MonoBehaviour { 
    public Text m_MoneyText;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	}

    public void buy(int coins) {
        // A missing key reads as 0, so buying 500 with 1200 stored leaves 1700.
        int coins_count = PlayerPrefs.GetInt("money");
        coins_count += coins;
        PlayerPrefs.SetInt("money", coins_count);
        m_MoneyText.text = coins_count.ToString();
    }

    public void buy_no_ads() {
        PlayerPrefs.SetInt("has_ads", 0);
    }
}
