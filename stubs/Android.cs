// Stand-in for Unity's Android bridge: a Java class is the C# class of that full name in this assembly
// (com.unity3d.player.UnityPlayer below, com.unity.game.* in GameSdk.cs), its static members called by reflection.
// Also the stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt.
using System;

namespace UnityEngine {
    public class AndroidJavaObject { }

    public class AndroidJavaClass : AndroidJavaObject {
        Type type;
        public AndroidJavaClass(string className) {
            type = Type.GetType(className) ?? throw new Exception("ClassNotFoundException: " + className);
        }
        public T GetStatic<T>(string fieldName) { return (T)type.GetField(fieldName).GetValue(null); }
        public void CallStatic(string methodName, params object[] args) { type.GetMethod(methodName).Invoke(null, args); }
    }

    public class AndroidJavaProxy {
        /// <summary>
        /// The interface name is ignored here; Unity builds the proxy for that Java interface.
        /// </summary>
        public AndroidJavaProxy(string javaInterface) { }
        // A call from Java: the proxy's own method of that name, as Unity does.
        public virtual AndroidJavaObject Invoke(string methodName, object[] args) {
            Engine.Call(this, methodName, args);
            return null;
        }
    }
}

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        public static bool isSupported { get { return true; } }
        public static void Initialize(string gameId) { Console.WriteLine("Unity Ads initialized: " + gameId); }
    }
}

namespace com.unity3d.player {
    public class UnityPlayer {
        public static UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaObject();
    }
}
