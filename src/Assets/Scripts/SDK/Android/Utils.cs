/*
 * Java class names the Android clients bind to, including the interface the listener proxy
 * implements and Unity's player class, which supplies currentActivity.
 */
using UnityEngine;

namespace SDK.Android {
    class Utils {
        public const string ActionClassName = "com.unity.game.Start";
        public const string IAdsClassName = "com.unity.game.Interstitial";
        public const string UnityAdsListenerClassName = "com.unity.game.OnAdsListener";
        public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
    }
}
