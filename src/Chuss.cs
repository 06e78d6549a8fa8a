/*
 * On start, shows a Chartboost interstitial at the game-loop-end location if one is already
 * cached. Otherwise it asks Chartboost to cache one for a later call and shows an AdMob
 * interstitial in its place.
 */
using UnityEngine;

public class Chuss : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Debug.Log("this is asprta");
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameLoopEnd))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
        }
        else
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
            Debug.Log("Cb Pangay failover Game LoopEnd");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
