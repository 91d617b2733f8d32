/*
 * Callbacks an ad client reports through, each carrying the param of the ad request.
 */
using UnityEngine;

namespace SDK.Common {
    interface IAdListener {
        void onLoaded(string param);
        void onError(string param);
        void onDismissed(string param);
    }
}
