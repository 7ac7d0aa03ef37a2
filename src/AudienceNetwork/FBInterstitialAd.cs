/*
 * Declares callback signatures for interstitial ad events: the public ones take nothing or an
 * error string, and the internal ones also take an int uniqueId first.
 */
using UnityEngine;

namespace AudienceNetwork {
    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);


}
