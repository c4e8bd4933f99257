/*
 * Loads interstitial 3 in Awake and shows it in Start when plugins are ready and ads are not
 * removed. ControlsHandling stores the Single or Dual choice and loads the next scene by build
 * index. Any other name does nothing.
 */
using UnityEngine;

public class ControlSelection : MonoBehaviour {

	void Awake()
	{
	if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
		{
		ConsoliAds.Instance.LoadInterstitial (3);
		}
	}

	void Start()
	{
	if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
		{
		ConsoliAds.Instance.Show (3);
		}
	}

	public void ControlsHandling(string name)
	{
		if (name == "Single") 
		{
			DataStorage.instance.DrivingMode (DrivingControl.SingleControl);
			Application.LoadLevel (Application.loadedLevel + 1);
		} 
		else if (name == "Dual") 
		{
			DataStorage.instance.DrivingMode (DrivingControl.DualControl);
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
}
