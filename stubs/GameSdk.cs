// Stand-in for the Java side of the ad SDK (com.unity.game.*): an ad service, not rebuilt; it prints what it would show.
using System;
using UnityEngine;

namespace com.unity.game {
    public class Start {
        public static bool started;

        public static void run(AndroidJavaObject activity, string appId, string mode) {
            started = true;
            Console.WriteLine("SDK started: app id " + appId + ", mode " + mode);
        }

        public static void showTest(AndroidJavaObject activity, string text) { Console.WriteLine("Toast: " + text); }
    }
}
