/*
 * Level-select screen. Start gathers the child cards of level_parent, scrolls the list to the
 * highest unlocked level from storage, and marks each card unlocked or locked with its objective
 * text. Tapping an unlocked card stores it as the current level and loads the next scene. Tapping
 * the first locked card plays a rewarded ad, and the ad's completion event unlocks that card
 * through VideoComplete. The static isRewarded flag makes each completion unlock only once until
 * LevelSelect clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    public GameObject level_parent;
	private int level_range;
    private GameObject[] levels;
    public Sprite[] status_sprites;
    public string[] objectives;
    public AudioSource[] audio_source;
    private int current_selection;
    public AudioClip button_clip;

    void Awake()
    {

        // Ad slot 2 is preloaded here so Start can show the interstitial; the rewarded ad is
        // loaded even when ads are removed.
        if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
        {
            ConsoliAds.Instance.LoadInterstitial(2);
        }

        if (PluginsInitialization.isPluginInitialized)
        {
            ConsoliAds.Instance.LoadRewarded(2);
        }
    }

	void Start () {

        audio_source[0].volume = DataStorage.instance.MusicVolume();
        audio_source[1].volume = DataStorage.instance.SoundVolume();

        // Card order follows the child order under level_parent, and objectives are matched to
        // cards by that position.
        levels = new GameObject[level_parent.transform.childCount];

        for(int i = 0; i < levels.Length; i++)
        {
            levels[i] = level_parent.transform.GetChild(i).gameObject;
        }

		// level_range is the index of the highest unlocked level, not a count.
		level_range = DataStorage.instance.Level();

        // For example, level_range 3 gives 200*3-860 = -260, so each unlocked level shifts the
        // list by 200 units.
        float level_pos = (200f * level_range) - 860f;
        level_parent.transform.localPosition = new Vector3(0f, level_pos, 0f);
       

        UpdateStatus();

        UpdateObjectives();

        if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
        {
            ConsoliAds.Instance.Show(2);
        }

	}

    void UpdateStatus()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            if (i <= level_range)
            {
                levels[i].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = status_sprites[0];
                levels[i].transform.GetChild(1).GetChild(3).gameObject.SetActive(false);
            }
            else 
            {
                levels[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                levels[i].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = status_sprites[1];
                levels[i].transform.GetChild(1).GetChild(3).gameObject.SetActive(true);

                // The card right after the last unlocked one shows the first lock-overlay child,
                // marking it as unlockable by video; later cards show the second.
                if(i == level_range+1)
                {
                    levels[i].transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    levels[i].transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
                }
            }
           
        }
    }

    void UpdateObjectives()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].transform.GetChild(1).GetChild(2).GetComponent<Text>().text = objectives[i];
        }
    }

    public void LevelSelect(int value)
    {
        audio_source[1].PlayOneShot(button_clip);
        if (value <= level_range)
        {
            DataStorage.instance.current_level = value;
            Debug.Log(value);
            Application.LoadLevel(Application.loadedLevel+1);
        }
        else if (value == level_range + 1)
        {
            // The ad only shows when the plugin is initialized. Clearing the flag here lets a
            // later completion unlock the next level.
            if (PluginsInitialization.isPluginInitialized)
            {
                ConsoliAds.Instance.ShowRewardedVideo(2);
            }if (PluginsInitialization.isRewarded)
            {

                PluginsInitialization.isRewarded = false;
            }
        }
    }


    public void VideoComplete()
    {
        // Unlocks and saves the next level, switches that card to the unlocked look, then promotes
        // the card after it to the unlockable overlay.
        level_range++;
        DataStorage.instance.Level(level_range);
        levels[level_range].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = status_sprites[0];
        levels[level_range].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        levels[level_range].transform.GetChild(1).GetChild(3).gameObject.SetActive(false);
        // When level_range is 9, the card after it is left unchanged.
        if (level_range != 9)
        {
            levels[level_range + 1].transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
            levels[level_range + 1].transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
        }
    }


    public void ControlsHandling(string name)
    {
        audio_source[1].PlayOneShot(button_clip);
        // Any other name only plays the click; "Back" loads the previous scene by build index.
        if (name == "Back")
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }

    }

    void OnEnable()
    {
        RegisterRewardCallBack();
    }

    void RegisterRewardCallBack()
    {
        // The event is static, so the handler is removed in OnDisable to stop a disabled screen
        // from receiving completions.
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
    }

    void OnDisable()
    {
        UnRegisterRewardCallBack();

    }

    void UnRegisterRewardCallBack()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }

    void onRewardedVideoCompleted()
    {
        // Runs only while isRewarded is false. Setting it to true blocks further unlocks until
        // LevelSelect resets it.
        if (!PluginsInitialization.isRewarded)
        {
            VideoComplete();


            PluginsInitialization.isRewarded = true;
        }
    }
}
