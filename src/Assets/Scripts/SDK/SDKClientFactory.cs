using SDK.Common;
using SDK.Android;

namespace SDK {
    class SDKClientFactory {
        internal static SDKClient GetISDKClient(){
            return new AndroidSDKClient();
        }

        internal static IntertitialAdClient GetIAdClient(IAdListener listener) {
            return new AndroidInterstitialAdClient(listener);
        }
    }
}
