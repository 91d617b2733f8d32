/*
 * Android SDK client that calls the Java action class's static "run" with the current activity,
 * the app id and the fixed string "game"; showTest uses the same class.
 */
using SDK.Common;
using UnityEngine;

namespace SDK.Android {
    class AndroidSDKClient : SDKClient {
        private AndroidJavaObject activity;
        private AndroidJavaClass action;
		
		public AndroidSDKClient() {
		   AndroidJavaClass activityClass = new AndroidJavaClass(Utils.UnityActivityClassName);
		   activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		   action = new AndroidJavaClass(Utils.ActionClassName);
		}
		
		public void startSDK(string app_id) {
		   action.CallStatic("run", activity, app_id, "game");
		}

		public void showTest(string str) {
			action.CallStatic("showTest",activity, str);
		}
    }
}
