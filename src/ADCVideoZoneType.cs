/// <summary>
/// Three video zone kinds, with None as the first and default value.
/// </summary>
public enum ADCVideoZoneType{
    None,
    Interstitial,
    V4VC
};
