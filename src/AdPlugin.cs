/*
 * Holds the most recently awoken AdPlugin in a static Instance and shows a Heyzap interstitial on
 * request.
 */
using UnityEngine;
using Heyzap;

public class AdPlugin : MonoBehaviour
{
    private static AdPlugin instance;

    public static AdPlugin Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void HeyZapShowInterstitial()
    {
        Interstitial.Show();
    }
}
