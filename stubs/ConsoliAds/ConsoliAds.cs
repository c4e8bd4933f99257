// Stand-in of the ConsoliAds ad SDK: no ads are shown. Each call prints what it was asked, and showing
// the rewarded video of a scene whose video was loaded reports it watched through the event.
using System;
using System.Collections.Generic;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();

	public static event Action onRewardedVideoAdCompletedEvent;

	public string rate_us_url = "market://details";
	readonly HashSet<int> rewarded_scenes = new HashSet<int>();

	public void LoadInterstitial(int scene) { Say("LoadInterstitial " + scene); }
	public void Show(int scene) { Say("Show " + scene); }
	public void HideBanner() { Say("HideBanner"); }
	public string RateUsURL() { return rate_us_url; }

	public void LoadRewarded(int scene)
	{
		rewarded_scenes.Add(scene);
		Say("LoadRewarded " + scene);
	}

	public void ShowRewardedVideo(int scene)
	{
		Say("ShowRewardedVideo " + scene);
		if (rewarded_scenes.Contains(scene))
			onRewardedVideoAdCompletedEvent?.Invoke();
	}

	static void Say(string what) { Console.WriteLine("ConsoliAds " + what); }
}
