// Stand-ins for the asset-store plug-ins the scripts name: 2D Toolkit (tk2dButton,
// tk2dSpriteCollectionData), the 2DxFX jelly sprite effect (a renderer: nothing is drawn), the
// audio manager asset, and the Gley and Google ad types. Only what the scripts use of each.
using System;
using UnityEngine;

public class tk2dButton : MonoBehaviour { }
public class tk2dSpriteCollectionData : MonoBehaviour { }
public class _2dxFX_Jelly : MonoBehaviour { }

namespace CarterGames.Assets.AudioManager
{
    public class AudioManager : MonoBehaviour { }
}

namespace GleyMobileAds
{
    public class PlatformSettings { }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
