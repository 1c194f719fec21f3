using UnityEngine;

/// <summary>
/// Static ad and rating settings, readable from any script without an instance of this component.
/// </summary>
public class GameIds : MonoBehaviour
{

    /// <summary>
    /// Placeholder values must be replaced with real identifiers before ads can serve.
    /// </summary>
    public static string admobBannerId = "YOUR_ADMOB_BANNER_ID";
    public static string admobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
    public static string unityId = "YOUR_UNITY_ADS_GAME_ID";
    public static string rateusUrl = "";
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
