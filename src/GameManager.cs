/*
 * Runs the in-level UI and flow. It switches control panels, pauses and resumes play through the
 * sound and time managers, opens dialogue panels by child index of dialogues, and handles ads and
 * level progress. Going by how each is used below: 0 is the pause menu, 1 the rewarded-video
 * offer, 2 the failure panel, 3 the completion panel, 4 the final-level panel, 5 the rating
 * prompt, 6 help and 7 the objective panel. ActivePanel and DeactivePanel open and close these
 * panels, and ControlsHandling maps button names to actions.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public RandomIconsHandling      random_icons;
	public GameObject				generic_controls;
	public GameObject				vehicle_controls;
	public GameObject				ladder_controls;
	public GameObject				dialogues;
	public GameObject[]				levels;
	public GameObject				pause_icons;
	public GameObject				pause_sliders;
	public GameObject[]             extra_cameras;
	public GameObject               camera_frame;

	bool							time_up = false;

	void Awake()
	{
	// In main mode, only the level object at current_level stays active. Other modes leave the
	// levels as they are set in the scene.
	if (DataStorage.instance.current_mode == 0) 
			{
			for (int loop = 0; loop < levels.Length; loop++) 
				{
				if (loop == DataStorage.instance.current_level) {
						levels [loop].SetActive (true);
					} 
				else {
						levels [loop].SetActive (false);
					}
				}
			}
			   		// Interstitials 4 and 5 are preloaded for the pause and end panels. Rewarded
			   		// ad 5 loads even when ads are removed.
			   		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
			   			{
			   			ConsoliAds.Instance.LoadInterstitial (4);
			   			ConsoliAds.Instance.LoadInterstitial (5);
			   			}
			   		if (PluginsInitialization.isPluginInitialized) 
			   			{
			   			ConsoliAds.Instance.LoadRewarded (5);
			   			}
			   		if (PluginsInitialization.isRemoveAds) 
			   			{
				   		pause_icons.SetActive (false);
				   		pause_sliders.transform.localPosition = new Vector3 (0f, 75f, 0f);
				   		}
	}

	public void ControlsHandling(string name)
	{

		GamePlayInfo.instance.sound_manager.ButtonPress ();
		// Time scale is set before the action runs, so Help freezes the game and every other
		// button, HelpCancel included, unfreezes it.
		if (name != "Help") {
				Time.timeScale = 1;
			} 
		else {
				Time.timeScale = 0;
			}


		if (name == "Home") {
			Application.LoadLevel(0);
			}
		else if(name == "Pause"){
				dialogues.transform.GetChild(0).gameObject.SetActive(true);
				GamePlayInfo.instance.time_manager.TimeStopResume(false);
				GamePlayInfo.instance.sound_manager.SoundHandling(false);
				GamePlayInfo.instance.vc.StopInput (true);
				if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
				{
					ConsoliAds.Instance.Show (4);
				}
			}
		else if(name == "Restart"){Application.LoadLevel(Application.loadedLevel);}
		else if(name == "Rate")
				{
				Application.OpenURL(ConsoliAds.Instance.RateUsURL());
				DataStorage.instance.Rating(1);
				dialogues.transform.GetChild(5).gameObject.SetActive(false);
				}
		else if(name == "Dismiss")
				dialogues.transform.GetChild(5).gameObject.SetActive(false);
		else if(name == "Next"){
            // Advances current_level in memory, then loads the scene two build indices before this
            // one.
            DataStorage.instance.current_level++;
				Application.LoadLevel(Application.loadedLevel-2);
				}
		else if(name == "WatchVideo")
				WatchVideo();
		else if(name == "Help")
				dialogues.transform.GetChild(6).gameObject.SetActive(true);
		else if(name == "HelpCancel")
				dialogues.transform.GetChild(6).gameObject.SetActive(false);
		else if(name == "CancelVideo")
				FailureToShow();
		else if(name == "Ok")
				{
				DeactivePanel(2);
				GameResumeHandling(true);
				}
		else if(name == "ObjectiveOk")
				{
				dialogues.transform.GetChild(7).gameObject.SetActive(false);
				GameResumeHandling(true);
				}

		// Resume sits outside the chain above, but no name matches both, so only one branch runs.
		if(name == "Resume"){
				dialogues.transform.GetChild(0).gameObject.SetActive(false);
				GamePlayInfo.instance.time_manager.TimeStopResume(true);
				GamePlayInfo.instance.sound_manager.SoundHandling(true);
				GamePlayInfo.instance.vc.StopInput (false);
			}
	}

	public void AdIcons(string name)
	{
		Application.OpenURL(name);
	}

	public void GenericControls(bool value)
	{
		generic_controls.SetActive (value);
		// Free mode (current_mode 1) hides child 1 of the generic controls. The timer starts and
		// game_start is set whatever value is passed.
		if (DataStorage.instance.current_mode == 1)
				generic_controls.transform.GetChild (1).gameObject.SetActive (false);
		GamePlayInfo.instance.time_manager.TimeStopResume (true);
		GamePlayInfo.instance.game_start = true;
	}

	public void VehicleControls(bool value)
	{
		vehicle_controls.SetActive (value);
		// The DrivingControl value doubles as the child index, so the matching control scheme is
		// shown or hidden.
		vehicle_controls.transform.GetChild ((int)DataStorage.instance.driving_control).gameObject.SetActive(value);
	}

 	public void SingleControlUI(bool value)
 	{
 		vehicle_controls.SetActive (value);
 	}

	public void DualControlUI(bool value)
	{
		vehicle_controls.SetActive (value);
	}

	public void LadderControls(bool value)
	{
		ladder_controls.SetActive (value);
		extra_cameras [1 ].SetActive (value);
        camera_frame.SetActive (value);
        // Closing the ladder controls resets the ladder, and opening them shows the fire
        // indicator. Sound stops either way.
        if (!value)
            {
                GamePlayInfo.instance.ladder_reset.ResetLadderValues();
            }
            else
            {
                GamePlayInfo.instance.current_task.FireIndicator();
            }
		GamePlayInfo.instance.sound_manager.Stop ();
	}

	public void ActivePanel(int value)
		{
		GamePlayInfo.instance.vc.StopInput (true);
		GameResumeHandling (false);
		if(value == 2)
			GamePlayInfo.instance.sound_manager.LevelFail ();

		// On failure or completion of levels 2 and 6, the rating prompt appears unless Rating() is
		// 1, and interstitial 5 shows.
		if (value == 2 || value == 3)
			{
			if(DataStorage.instance.current_level == 2 || DataStorage.instance.current_level == 6)
				if(DataStorage.instance.Rating() != 1)
					{
					dialogues.transform.GetChild(5).gameObject.SetActive(true);
					}
			if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
				{
					ConsoliAds.Instance.Show (5);
				}
			}
		if (value == 3) 
			GamePlayInfo.instance.sound_manager.LevelComplete ();

		// Progress unlocks only when the completed level is the highest unlocked one. With Level()
		// at 4, finishing level 4 stores 5, while replaying level 3 changes nothing. Finishing
		// level 9 instead opens panel 4 and starts the random icons.
		if (value == 3)
			if (DataStorage.instance.current_level == DataStorage.instance.Level()) 
				{
					if(DataStorage.instance.current_level == 9){
						value = 4;
						random_icons.StartUpdateIcon();
						}
					else
						DataStorage.instance.Level (DataStorage.instance.Level () + 1);
				}
				
		dialogues.transform.GetChild(value).gameObject.SetActive(true);
		}

	public void DeactivePanel(int value)
		{
		dialogues.transform.GetChild(value).gameObject.SetActive(false);
		}

	public void VideoComplete()
		{
		DeactivePanel (1);
		// A completed rewarded video resets the timer to 120, releases input and resumes play.
		GamePlayInfo.instance.time_manager.ResetTime(120f);
		GamePlayInfo.instance.vc.StopInput(false);
		GameResumeHandling(true);
		}

	public void FailureToShow()
		{
		DeactivePanel (1);
		ActivePanel(2);
		}

	public void RewardedPanel()
		{
		ActivePanel (1);
		time_up = true;
		}

	public void WatchVideo()
		{ 
		if (PluginsInitialization.isPluginInitialized) 
			{
				ConsoliAds.Instance.ShowRewardedVideo (5);
			}
		// Clearing the flag after requesting the video lets onRewardedVideoCompleted grant the
		// next completion.
		if (PluginsInitialization.isRewarded)
			{
				PluginsInitialization.isRewarded = false;
			}
		}

	void GameResumeHandling(bool value)
		{
		GamePlayInfo.instance.sound_manager.SoundHandling(value);
		GamePlayInfo.instance.sound_manager.MusicHandling(value);
		GamePlayInfo.instance.time_manager.TimeStopResume(value);
		}

	void OnEnable()
	{
		RegisterRewardCallBack();
	}

	void RegisterRewardCallBack()
	{
		// Without the matching removal in OnDisable, the static ad event would keep calling this
		// manager after it is disabled or destroyed.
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
	// isRewarded stays true after a reward until WatchVideo clears it, so repeated completion
	// events do not reset the timer again.
	if (!PluginsInitialization.isRewarded) 
			{
					VideoComplete();
					PluginsInitialization.isRewarded = true;
				}
	}
}
