/*
 * Drives the menu scenes through PlayTest, whose constructor has already started the game in scene
 * 0, the control selection. The tests move on to level selection in scene 1, loading in 2 and
 * gameplay in 3, and check the progress kept in DataStorage and the ad calls in the printed
 * output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 1-4 and the ads: progress, control selection, level selection, loading.
/// </summary>
public class MenuTests : PlayTest {

	[Fact]
	public void Progress_is_kept_by_one_storage_across_scenes()
	{
		// Fresh storage gives both volumes 0.5 and only vehicle 0 open; UnlockAllVehicles (1)
		// opens vehicle 5 but not 6.
		DataStorage data = DataStorage.instance;
		Assert.Equal (0.5f, data.SoundVolume ());
		Assert.Equal (0.5f, data.MusicVolume ());
		Assert.Equal (1, data.VehicleStatus (0));
		Assert.Equal (0, data.VehicleStatus (1));
		data.UnlockAllVehicles (1);
		Assert.Equal (1, data.VehicleStatus (5));
		Assert.Equal (0, data.VehicleStatus (6));
		data.SoundVolume (0.2f);
		data.Level (4);

		// Going to level selection and back to scene 0 must keep the same single data_storage
		// object, with its volume, level and the Dual choice.
		Run ("control_selection ControlSelection.ControlsHandling Dual", "frames 2", "level_selection LevelSelection.ControlsHandling Back", "frames 2");

		Assert.Equal (0, Application.loadedLevel);
		Assert.Same (data, DataStorage.instance);
		Assert.Single (Engine.objects, o => o.name == "data_storage");
		Assert.Equal (0.2f, data.SoundVolume ());
		Assert.Equal (4, data.Level ());
		Assert.Equal (DrivingControl.DualControl, data.DrivingMode ());

		// A restart keeps the saved volume.
		Run ("destroy data_storage", "frames 1");
		// Clearing instance as well as destroying the object makes Load (0) build new storage,
		// which reads back 0.2 but the default music volume.
		DataStorage.instance = null;
		Engine.Load (0);
		Assert.Equal (0.2f, DataStorage.instance.SoundVolume ());
		Assert.Equal (0.5f, DataStorage.instance.MusicVolume ());
	}

	[Fact]
	public void Choosing_the_controls_saves_them_and_opens_level_selection()
	{
		// Keyboard keeps scene 0, while Single loads level selection and saves the choice.
		Assert.Contains ("ConsoliAds Show 3", Printed ());
		Run ("control_selection ControlSelection.ControlsHandling Keyboard", "frames 1");
		Assert.Equal (0, Application.loadedLevel);

		Run ("control_selection ControlSelection.ControlsHandling Single", "frames 1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (DrivingControl.SingleControl, DataStorage.instance.DrivingMode ());
	}

	[Fact]
	public void Level_selection_opens_saved_levels_and_the_next_by_video_once()
	{
		// With 2 saved, level 2 is open, 3 locked with a video offer and 4 locked without one; the
		// level list sits at y -460.
		Run ("data_storage DataStorage.Level 2", "control_selection ControlSelection.ControlsHandling Dual", "frames 2");
		Assert.Equal ("open", Get<Image> ("level2_status").sprite.name);
		Assert.Equal ("locked", Get<Image> ("level3_status").sprite.name);
		Assert.True (Shown ("level3_video"));
		Assert.True (Shown ("level4_locked"));
		Assert.False (Shown ("level4_video"));
		Assert.Equal ("Put out the fire of level 1", Get<Text> ("level0_objective").text);
		Assert.Equal (-460f, Program.Find ("levels").transform.localPosition.y);

		// Selecting the locked level 4 stays in level selection; selecting 3, the one with the
		// video offer, raises the saved level to 3 and moves the offer to 4.
		Run ("level_selection LevelSelection.LevelSelect 4", "frames 1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (2, DataStorage.instance.Level ());

		Run ("level_selection LevelSelection.LevelSelect 3");
		Assert.Equal (3, DataStorage.instance.Level ());
		Assert.Equal ("open", Get<Image> ("level3_status").sprite.name);
		Assert.True (Shown ("level4_video"));
		// A completion event that comes twice for one video rewards once.
		Run ("level_selection LevelSelection.onRewardedVideoCompleted", "level_selection LevelSelection.onRewardedVideoCompleted");
		Assert.Equal (4, DataStorage.instance.Level ());

		// Now open, level 3 loads the loading scene with current_level 3.
		Run ("level_selection LevelSelection.LevelSelect 3", "frames 1");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (3, DataStorage.instance.current_level);
	}

	[Fact]
	public void Loading_shows_its_progress_then_opens_the_gameplay()
	{
		// Three frames into loading it shows 25%, and two more reach gameplay.
		Run ("control_selection ControlSelection.ControlsHandling Dual", "frames 2", "level_selection LevelSelection.LevelSelect 0", "frames 3");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("25%", Get<Text> ("progress").text);
		Run ("frames 2");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void No_interstitial_is_loaded_or_shown_when_ads_are_removed()
	{
		// The constructor already started once with ads on; clearing the output and starting again
		// captures only the ad-free run, which still loads rewarded videos, hides the pause icons
		// and raises the pause sliders to y 75.
		PluginsInitialization.isRemoveAds = true;
		Printed ();
		Program.Start ();
		Play (1, 1);
		Run ("game_manager GameManager.ControlsHandling Pause");

		string printed = Printed ();
		Assert.DoesNotContain ("Interstitial", printed);
		Assert.DoesNotContain ("ConsoliAds Show", printed);
		Assert.Contains ("LoadRewarded 5", printed);
		Assert.False (Shown ("pause_icons"));
		Assert.Equal (75f, Program.Find ("pause_sliders").transform.localPosition.y);
	}

	[Fact]
	public void A_watched_video_reaches_only_the_scene_now_running()
	{
		Play (1, 1);
		// Watching the video here only resets the clock to 120; the saved level stays 1.
		Run ("time_system TimeSystem.time_left 0.01", "frames 2", "game_manager GameManager.ControlsHandling WatchVideo");
		Assert.Equal (120f, GamePlayInfo.instance.time_manager.time_left);
		Assert.Equal (1, DataStorage.instance.Level ());
	}
}
