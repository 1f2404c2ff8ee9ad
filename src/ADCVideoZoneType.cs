using UnityEngine;

/// <summary>
/// This is a self contained class to store all the types of zones including
/// the video awards zone type.
/// </summary>
public enum ADCVideoZoneType : int
{
    None = 0,
    Interstitial = 1,
    V4VC = 2
}
