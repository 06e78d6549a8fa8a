/*
 * Each frame, a click on this object's 2D collider can first save a screenshot through the image
 * object's TestColor component, then shows an interstitial ad and loads scene index 2.
 */
using UnityEngine;
using ChartboostSDK;

public class LoadBack : MonoBehaviour {
    public bool saveImage;
    public bool magicSave;
    public GameObject image;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if (saveImage)
            {
                if (!magicSave)
                {
                    image.GetComponent<TestColor>().TakeScreenshot();
                }
                else
                {
                    image.GetComponent<TestColor>().TakeMagicScreenshot();
                }
            }

            // Check if you have Interstitial loaded
            if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
            {
                // Show interstitial
                Chartboost.showInterstitial(CBLocation.GameLoopEnd);
            }
            else
            {
                // When no Chartboost interstitial is ready, it requests one for a later click and
                // shows the AdMob object's interstitial instead; GameObject.Find needs an active
                // object named AdMob.
                Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                Debug.Log("Cb Pangay failover Game LoopEnd");
            }

            Application.LoadLevel(2);
        }
	}
}
