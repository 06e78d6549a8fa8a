/*
 * Acts as a tappable 2D button that swells while pressed and, on release, shows an interstitial ad
 * and then loads scene LevelNumber. Update tracks the press through the detected flag and defers
 * changeLevel by a 0.01-second Invoke.
 */
using UnityEngine;

public class Home : MonoBehaviour {

	public bool gamePlay;
	public bool select;
	public int LevelNumber = 1;
	bool detected;
	public bool noAd;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D(this.GetComponent<Collider2D> ()))
		{
			detected = true;
			transform.localScale = new Vector3(transform.localScale.x + 0.3f,transform.localScale.y + 0.3f,transform.localScale.z);
		}
		
		// detected ensures only a press that began on this collider triggers the release, and the
		// shrink exactly undoes the 0.3 growth.
		if(detected && Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
		{
			detected = false;
			transform.localScale = new Vector3(transform.localScale.x - 0.3f,transform.localScale.y -0.3f,transform.localScale.z);

			Invoke("changeLevel",0.01f);
		}
		
	}

	public void changeLevel()
	{
				if (!noAd) {
						// When select is set and noAd is clear, no ad is requested.
						if (!select) {
								
								// A cached Chartboost ad is shown; otherwise one is cached for
								// next time and AdMob is used instead.
								if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.GameLoopEnd)) {
										ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.GameLoopEnd);
								} else {
										ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.GameLoopEnd);
										GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();

										Debug.Log ("Cb Pangay failover Game LoopEnd");
								}
						} else {
						}
				} else {
						if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.GameLoopEnd)) {
								ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.GameLoopEnd);
						} else {
								ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.GameLoopEnd);
								GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();

								Debug.Log ("Cb Pangay failover Game LoopEnd");
						}
				}




						if (gamePlay) {
						}
				

		// Runs right after the ad call, without waiting for the ad to close.
		Application.LoadLevel(LevelNumber);
	}
}
