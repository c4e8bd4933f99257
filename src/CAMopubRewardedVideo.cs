/*
 * Wraps rewarded video ads as an AdNetwork keyed by the inherited appKey. initialize loads plugins
 * for that ad unit, starts rewarded video support when the unit list is non-empty, and builds the
 * mediation settings that requestAd later sends with fixed keywords, coordinates and a customer
 * id. showAd plays the video, and both showAd and IsAdAvailable return true unconditionally.
 */
using System.Collections.Generic;
using System.Linq;

internal class CAMopubRewardedVideo : AdNetwork
{
    /// <summary>
    /// Set only by initialize; requestAd passes it as is, so a request made before initialize sends
    /// null.
    /// </summary>
    private List<MoPubMediationSetting> mediationSettings; 

    public CAMopubRewardedVideo () : base() { }

    public override void initialize (string gameObjectName, string uniqueDeviceID)
    {
        string[] adUnits = { };
        var ids = new Dictionary<string, string[]> {{ "MoPub", new[] { appKey }}};

        foreach (var cid in ids.Values) {
            adUnits = adUnits.Union(cid).ToArray();
        }

        MoPub.loadRewardedVideoPluginsForAdUnits(adUnits); 
        if (!IsAdUnitArrayNullOrEmpty(adUnits)) {
            MoPub.initializeRewardedVideo ();
        }

        mediationSettings = GetMediationSettings();
    }

    public override bool showAd(int sceneID)
    {
         MoPub.showRewardedVideo(appKey);
         return true;
    }

    public override bool IsAdAvailable(int sceneID)
    {
        return true;
    }

    public override void requestAd(int sceneID)
    {
        MoPub.requestRewardedVideo(appKey, mediationSettings, "rewarded, video, mopub", 37.7833, 122.4167, "customer101");
    }

    /// <summary>
    /// Builds a new list of three per-network settings on each call, always in the same order and
    /// with constant values.
    /// </summary>
    private List<MoPubMediationSetting> GetMediationSettings()
    {
        var mediationSettings = new List<MoPubMediationSetting>();

        var adColonySettings = new MoPubMediationSetting("AdColony");
        adColonySettings.Add("withConfirmationDialog", true);
        adColonySettings.Add("withResultsDialog", true);

        var chartboostSettings = new MoPubMediationSetting("Chartboost");
        chartboostSettings.Add("customId", "the-user-id");

        var vungleSettings = new MoPubMediationSetting("Vungle");
        vungleSettings.Add("userId", "the-user-id");
        vungleSettings.Add("cancelDialogBody", "Cancel Body");
        vungleSettings.Add("cancelDialogCloseButton", "Shut it Down");
        vungleSettings.Add("cancelDialogKeepWatchingButton", "Watch On");
        vungleSettings.Add("cancelDialogTitle", "Cancel Title");

        mediationSettings.Add(adColonySettings);
        mediationSettings.Add(chartboostSettings);
        mediationSettings.Add(vungleSettings);

        return mediationSettings;
    }

    /// <summary>
    /// Treats null and zero-length alike, so initializeRewardedVideo runs only when at least one ad
    /// unit was gathered.
    /// </summary>
    private static bool IsAdUnitArrayNullOrEmpty(string[] adUnitArray)
    {
        return adUnitArray == null || adUnitArray.Length == 0;
    }
}
