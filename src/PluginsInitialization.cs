using UnityEngine;

/// <summary>
/// Scene 0. The ad plugin counts as ready once this wakes. isRemoveAds is the remove-ads purchase:
/// nothing here sets it.
/// </summary>
public class PluginsInitialization : MonoBehaviour {

	public static bool isPluginInitialized;
	public static bool isRemoveAds;
	public static bool isRewarded;

	void Awake()
	{
		isPluginInitialized = true;
		Debug.Log ("Plugins initialized");
	}
}
