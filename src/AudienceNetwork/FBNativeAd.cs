/*
 * Declares callback signatures for native ad events: the public ones take nothing or an error
 * string, the internal ones also take an int uniqueId, and a separate validation callback reports
 * a bool.
 */
using UnityEngine;


namespace AudienceNetwork {
    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBNativeAdHandlerValidationCallback(bool success);

}
