/*
 * Loading screen that shows the slot 3 interstitial and hides the banner. It then loads the next
 * scene by build index asynchronously and writes the progress as a percentage each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour {

    public Text progress;

    AsyncOperation async;
    void Awake()
    {

        if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
        {
            ConsoliAds.Instance.LoadInterstitial(3);
        }

    }

	IEnumerator Start () {

        if(PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
        {
            ConsoliAds.Instance.Show(3);
            ConsoliAds.Instance.HideBanner();

        }
         
        async = Application.LoadLevelAsync(Application.loadedLevel + 1);
        yield return async;

	}

    void Update()
    {

        // For example, a progress of 0.45 gives 45.
        int percent= (int)(async.progress*100f);
        Debug.Log(percent);
        progress.text = string.Empty + percent + "%";

    }


}
