/*
 * Android ad client that calls static methods of the Java interstitial class, passing the ad param
 * and the current Unity activity. The constructor looks up the activity and both Java classes
 * once. setAdListener gives the Java side an AdListener proxy wrapping the constructor's listener,
 * which is the route load, error and dismiss results take back. showTest sends a message through
 * the action class's "showTest".
 */
using SDK.Common;
using UnityEngine;

namespace SDK.Android {
    class AndroidInterstitialAdClient : IntertitialAdClient {
	   private AndroidJavaObject activity;
       private AndroidJavaClass action;
	   private AndroidJavaClass iAds;   
	   private IAdListener listener;
	   
	   public AndroidInterstitialAdClient(IAdListener listener) {
		   this.listener = listener;
		   AndroidJavaClass activityClass = new AndroidJavaClass(Utils.UnityActivityClassName);
		   activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		   action = new AndroidJavaClass(Utils.ActionClassName);
		   iAds = new AndroidJavaClass(Utils.IAdsClassName);
	   }


	    public void setAdListener() {
		   iAds.CallStatic("setAdsListener", new AdListener(listener));
		}

	   public void loadAds(string param) {
		   iAds.CallStatic("loadAds", param, activity);
	   }

	   public void loadAndShowAds(string param) {
		   iAds.CallStatic("loadAndShowAds", param, activity);
	   }
	   
	   public void showAds(string param) {
		   iAds.CallStatic("showAds", param, activity);
	   }

	   public void showTest(string str) {
		   action.CallStatic("showTest",activity, str);
	   }
	}
}
