using SDK.Common;
using SDK.Android;

namespace SDK {
    class SDKClientFactory {
        internal static SDKClient GetISDKClient(){
#if UNITY_ANDROID && !UNITY_EDITOR
            return new AndroidSDKClient();
#else
            return new DummyClient();
#endif
        }

        internal static IntertitialAdClient GetIAdClient(IAdListener listener) {
#if UNITY_ANDROID && !UNITY_EDITOR
            return new AndroidInterstitialAdClient(listener);
#else
            return new DummyAdClient(listener);
#endif
        }
    }
}
