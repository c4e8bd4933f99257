/*
 * Wraps interstitial ads as an AdNetwork: initialize registers the inherited appKey with MoPub as
 * the only ad unit, requestAd asks MoPub to fetch an interstitial for it, and showAd displays it,
 * with showAd and IsAdAvailable returning true unconditionally.
 */
using System.Collections.Generic;
using System.Linq;

internal class CAMopubInterstitial : AdNetwork
{
    public CAMopubInterstitial() : base() { }

    public override void initialize(string gameObjectName, string uniqueDeviceID)
    {
        string[] adUnits = { };
        var ids = new Dictionary<string, string[]> { { "MoPub", new[] { appKey } } };

        foreach (var cid in ids.Values)
        {
            // Union drops duplicates, so starting from the empty array this leaves adUnits holding
            // just appKey.
            adUnits = adUnits.Union(cid).ToArray();
        }

        MoPub.loadInterstitialPluginsForAdUnits(adUnits); 
    }

    public override bool showAd(int sceneID)
    {
        MoPub.showInterstitialAd(appKey);
        return true;
    }

    public override bool IsAdAvailable(int sceneID)
    {
        return true;
    }

    public override void requestAd(int sceneID)
    {
        MoPub.requestInterstitialAd(appKey, string.Empty);
    }
}
