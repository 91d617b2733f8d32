// Stand-in for the Java class com.unity.game.Interstitial of the ad SDK: an ad service, not rebuilt.
// An ad loads once the SDK was started; showing it prints so and closes it. Each answer comes half a second later, as from the network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.unity.game {
    public class Interstitial {
        static AndroidJavaProxy listener;
        static List<string> loaded = new List<string>();

        static void Answer(string method, string param) {
            Engine.Later(null, 0.5f, () => listener.Invoke(method, new object[] { param }));
        }

        public static void setAdsListener(AndroidJavaProxy proxy) { listener = proxy; }

        public static void loadAds(string param, AndroidJavaObject activity) {
            if (Start.started) loaded.Add(param);
            Answer(Start.started ? "onLoaded" : "onError", param);
        }

        public static void showAds(string param, AndroidJavaObject activity) {
            if (!loaded.Remove(param)) {
                Answer("onError", param);
                return;
            }
            Console.WriteLine("Ad shown and closed: " + param);
            Answer("onDismissed", param);
        }

        public static void loadAndShowAds(string param, AndroidJavaObject activity) {
            loadAds(param, activity);
            if (Start.started) showAds(param, activity);
        }
    }
}
