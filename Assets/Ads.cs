/*
 * Initializes Unity Ads at start if supported and shows a paused ad on request; callit attempts
 * one on alternate calls, endit on every call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class Ads : MonoBehaviour {
	
	bool ShowAds = true;

	static System.Action<ShowResult> adsCallback;


	void Awake(){
		
	}
	void Start () {

		if (Advertisement.isSupported) {
			Debug.Log("ASAS");
			Advertisement.allowPrecache = true;

			
			
			Advertisement.Initialize ("YOUR_GAME_ID", false);
			
		}
	}


	public bool adsShow () 
	{
		if (Advertisement.isReady ()) {
			ShowOptions options = new ShowOptions();
			options.pause = true;
			options.resultCallback =  delegate (ShowResult result) {
				switch (result) 
				{
			
				case ShowResult.Finished:
			
					break;
			
				case ShowResult.Failed:
			
					Application.LoadLevel(3);
					break;
			
				case ShowResult.Skipped:

					break;
				}
			};
			Advertisement.Show (null, options) ;
			// True only means an ad was ready and shown, not that it finished.
			return true;
		}
		return false;
	}

	public void callit(){
		
		
		if (ShowAds){ 
		adsShow();
		}
		// Toggled each call, so calls one, three and five try an ad.
		ShowAds = !ShowAds;  
		
	}
	
	public void endit(){
		adsShow();
	}


	// Update is called once per frame
	void Update () {
	
	}

}
