/*
 * Builds each scene in code by creating named game objects, parenting them, adding the game's
 * scripts and wiring their fields, with blank sprites and clips that carry only names. build_order
 * is indexed by build number, and Engine.Load calls the builder at that index and only then runs
 * Awake on the scripts of active objects, so fields assigned after AddComponent are in place
 * before any script wakes. Objects made inactive keep their scripts asleep until something turns
 * them on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes in build order, built in code as the editor would lay them out: the real
/// scripts wired to their objects, blank sprites and clips, each object a player touches named.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The index is the build number: 0 control selection, 1 level selection, 2 loading screen, 3
	/// gameplay; anything that loads a level by index depends on this order.
	/// </summary>
	public static readonly Action[] build_order = { ControlSelectionScene, LevelSelectionScene, LoadingScreen, GamePlayScene };

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject game_object = new GameObject (name);
		if (parent != null)
			game_object.transform.parent = parent.transform;
		// The flag is set after parenting; a child made active under an inactive parent still
		// stays out of the hierarchy until that parent turns on.
		game_object.SetActive (active);
		return game_object;
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		// Names carry the index, so Sprites("gear", 4) gives gear0 to gear3 in that order.
		for (int loop = 0; loop < count; loop++)
			sprites [loop] = new Sprite { name = name + loop };
		return sprites;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static void ControlSelectionScene()
	{
		Make ("plugins").AddComponent<PluginsInitialization> ();
		GameObject data = Make ("data_storage");
		// DataStorage and PurchaseHandler share one object, and the storage holds a link to the
		// handler.
		data.AddComponent<DataStorage> ().purchase_handler = data.AddComponent<PurchaseHandler> ();
		Make ("control_selection").AddComponent<ControlSelection> ();
	}

	/// <summary>
	/// Each entry: child 0 holds the status image and the lock (video / locked marks), child 1 the
	/// title, best time, objective and the cover of a locked entry.
	/// </summary>
	static void LevelSelectionScene()
	{
		LevelSelection selection = Make ("level_selection").AddComponent<LevelSelection> ();
		selection.level_parent = Make ("levels");
		// Index 0 is the open sprite and index 1 the locked one.
		selection.status_sprites = new[] { new Sprite { name = "open" }, new Sprite { name = "locked" } };
		selection.objectives = new string[10];
		// Two sources under level_selection: index 0 is named music, index 1 sound.
		selection.audio_source = new[] { Make ("music", selection.gameObject).AddComponent<AudioSource> (), Make ("sound", selection.gameObject).AddComponent<AudioSource> () };
		selection.button_clip = Clip ("button");
		for (int loop = 0; loop < 10; loop++)
			{
			string level = "level" + loop;
			// Object names count from 0 but the shown texts from 1: level0 reads "Level 1" and
			// "Put out the fire of level 1".
			selection.objectives [loop] = "Put out the fire of level " + (loop + 1);
			GameObject entry = Make (level, selection.level_parent);
			GameObject button = Make (level + "_button", entry);
			Make (level + "_status", button).AddComponent<Image> ();
			// The lock and both its marks start hidden, and so does the cover made below.
			GameObject level_lock = Make (level + "_lock", button, false);
			Make (level + "_video", level_lock, false);
			Make (level + "_locked", level_lock, false);
			GameObject info = Make (level + "_info", entry);
			Make (level + "_title", info).AddComponent<Text> ().text = "Level " + (loop + 1);
			Make (level + "_best_time", info).AddComponent<Text> ();
			Make (level + "_objective", info).AddComponent<Text> ();
			Make (level + "_cover", info, false);
			}
	}

	static void LoadingScreen()
	{
		// The progress text is its own root object, not a child of loading.
		Make ("loading").AddComponent<LoadingScene> ().progress = Make ("progress").AddComponent<Text> ();
	}

	static void GamePlayScene()
	{
		GamePlayInfo info = Make ("game_play_info").AddComponent<GamePlayInfo> ();
		// GamePlayInfo, TaskControls and MapTargetsHandling share the game_play_info object.
		info.task_controls = info.gameObject.AddComponent<TaskControls> ();
		info.map_targets = info.gameObject.AddComponent<MapTargetsHandling> ();
		info.health_bar = Make ("health_bar").AddComponent<Image> ();

		GameManager manager = info.game_manager = Make ("game_manager").AddComponent<GameManager> ();
		manager.generic_controls = Make ("generic_controls", null, false);
		Make ("pause_button", manager.generic_controls);
		Make ("task_button", manager.generic_controls);
		manager.vehicle_controls = Make ("vehicle_controls", null, false);
		// single_controls is child 0 and dual_controls child 1 of vehicle_controls, in the order
		// of DrivingControl.
		info.single_controls = Make ("single_controls", manager.vehicle_controls, false).AddComponent<SingleControl> ();
		DualControl dual = info.dual_controls = Make ("dual_controls", manager.vehicle_controls, false).AddComponent<DualControl> ();
		dual.gear_slider = Make ("gear_slider", dual.gameObject).AddComponent<Slider> ();
		// With Unity's default minimum of 0, a maximum of 3 gives whole values 0 to 3, one per
		// gear sprite and shift value below; the gear starts at 1.
		dual.gear_slider.maxValue = 3f;
		dual.gear_slider.value = 1f;
		dual.gear_image = Make ("gear_image", dual.gameObject).AddComponent<Image> ();
		dual.gear_sprites = Sprites ("gear", 4);
		dual.gear_shift_values = new[] { 0f, 10f, 25f, 50f };
		dual.race_image = Make ("race_image", dual.gameObject).AddComponent<Image> ();
		dual.race_sprites = Sprites ("race", 2);
		manager.ladder_controls = Make ("ladder_controls", null, false);
		Slider ladder_slider = Make ("ladder_slider", manager.ladder_controls).AddComponent<Slider> ();
		ladder_slider.minValue = -1f;

		manager.dialogues = Make ("dialogues");
		// Child order sets the dialog indices: pause 0, video 1, fail 2, complete 3, final 4, rate
		// 5, help 6, objective 7, so GetChild(0) below is the pause dialog and GetChild(4) the
		// final one.
		foreach (string dialog in new[] { "pause", "video", "fail", "complete", "final", "rate", "help", "objective" })
			Make (dialog + "_dialog", manager.dialogues, false);
		GameObject pause_dialog = manager.dialogues.transform.GetChild (0).gameObject;
		manager.pause_icons = Make ("pause_icons", pause_dialog);
		manager.pause_sliders = Make ("pause_sliders", pause_dialog);
		manager.extra_cameras = new[] { Make ("task_camera", null, false), Make ("ladder_camera", null, false) };
		manager.camera_frame = Make ("camera_frame", null, false);
		manager.random_icons = Make ("random_icons", manager.dialogues.transform.GetChild (4).gameObject).AddComponent<RandomIconsHandling> ();
		// All three icons start hidden; RandomIconsHandling hides the icon at current, which
		// starts at 0, before showing a random one.
		manager.random_icons.icons = new[] { Make ("icon0", manager.random_icons.gameObject, false), Make ("icon1", manager.random_icons.gameObject, false), Make ("icon2", manager.random_icons.gameObject, false) };

		// Each level: its task, the fire's marker, a fire of two flame groups and three checkpoints.
		manager.levels = new GameObject[10];
		Task[] tasks = new Task[10];
		for (int loop = 0; loop < 10; loop++)
			{
			string level = "level" + loop;
			manager.levels [loop] = Make (level);
			tasks [loop] = manager.levels [loop].AddComponent<Task> ();
			// Start points spread by level: level 3 begins at (60, 0, 10), turned 90 degrees about
			// y.
			tasks [loop].start_position = new Vector3 (20f * loop, 0f, 10f);
			tasks [loop].start_rotation = new Vector3 (0f, 30f * loop, 0f);
			// The fire marker stays hidden until Task.FireIndicator turns it on.
			tasks [loop].fire_indicator = Make (level + "_marker", manager.levels [loop], false);
			GameObject fire = Make (level + "_fire", manager.levels [loop]);
			fire.AddComponent<FireHealth> ();
			for (int group = 0; group < 2; group++)
				{
				GameObject flames = Make (level + "_flames" + group, fire);
				for (int flame = 0; flame < 2; flame++)
					Make (level + "_flame" + (group * 2 + flame), flames).AddComponent<ParticleSystem> ().emissionRate = 15f;
				}
			GameObject checkpoints = Make (level + "_checkpoints", manager.levels [loop]);
			checkpoints.AddComponent<CheckPointsHandling> ();
			for (int point = 0; point < 3; point++)
				{
				GameObject checkpoint = Make (level + "_checkpoint" + point, checkpoints);
				checkpoint.AddComponent<CheckPointTrigger> ();
				checkpoint.AddComponent<Collider> ();
				}
			}
		info.task_handling = Make ("task_handling").AddComponent<TasksHandling> ();
		// TasksHandling.Awake indexes this by DataStorage.current_level, so only levels 0 to 9
		// have a task.
		info.task_handling.tasks = tasks;

		// The truck: players[0] is hidden until placed; its child 0 is the player, child 1 the back part.
		VehicleManager vehicles = info.vehicle_manage = Make ("vehicle_manager").AddComponent<VehicleManager> ();
		// Because this root is hidden, the scripts on the truck and on the back part stay asleep
		// until it is turned on.
		vehicles.players = new[] { Make ("truck_root", null, false) };
		vehicles.free_mode_position = Make ("free_mode_position");
		vehicles.free_mode_position.transform.position = new Vector3 (-50f, 0f, -50f);
		GameObject truck = Vehicle ("truck", vehicles.players [0]);
		// Only the truck carries the Player tag; the back part does not.
		truck.tag = "Player";
		GameObject views = Make ("CameraView", truck);
		for (int loop = 0; loop < 3; loop++)
			Make ("view" + loop, views).transform.localPosition = new Vector3 (0f, 3f, loop * 4f - 4f);
		info.truck_back_part = Vehicle ("back_part", vehicles.players [0]);
		info.truck_back_part.AddComponent<EVP.VehicleStandardInput> ();
		// BackPartControl's back_part is its own object.
		info.truck_back_part.AddComponent<BackPartControl> ().back_part = info.truck_back_part;
		info.vc = Make ("vehicle_control").AddComponent<VehicleControl> ();

		info.time_manager = Make ("time_system").AddComponent<TimeSystem> ();
		SoundManager sound = info.sound_manager = Make ("sound_manager").AddComponent<SoundManager> ();
		sound.music_source = Make ("music", sound.gameObject).AddComponent<AudioSource> ();
		sound.sound_source = Make ("sound", sound.gameObject).AddComponent<AudioSource> ();
		sound.vehicle_source = Make ("engine", sound.gameObject).AddComponent<AudioSource> ();
		sound.bell_clip = Clip ("bell");
		sound.button_clip = Clip ("button");
		sound.fail_clip = Clip ("fail");
		sound.complete_clip = Clip ("complete");
		info.task_text = Make ("task_text").AddComponent<TextAnim> ();
		info.task_text.texts = new[] { Make ("emergency_text", info.task_text.gameObject, false) };

		LadderMovement ladder = Make ("ladder_second").AddComponent<LadderMovement> ();
		ladder.second_ladder_axis = new[] { 0f, 1f, 0f };
		ladder.third_ladder_axis = new[] { 0f, 0f, 0f };
		ladder.thirdLadder = Make ("ladder_third", ladder.gameObject).transform;
		ladder.slider_info = new SliderInfo { slider = ladder_slider, slider_max_value = 3f, change_ratio = 0.25f };
		// Both slider infos share the one ladder slider, with maxima 3 and 2 and the same change
		// ratio of 0.25.
		ladder.slider_info2 = new SliderInfo { slider = ladder_slider, slider_max_value = 2f, change_ratio = 0.25f };
		info.ladder_reset = ladder.gameObject.AddComponent<LadderControlReset> ();
		info.ladder_reset.ladder = ladder;

		GameObject camera = Make ("camera");
		camera.AddComponent<EVP.VehicleCameraController> ();
		CameraControl camera_control = info.camera_control = camera.AddComponent<CameraControl> ();
		camera_control.camera_view_info = new[] { new SmoothFollowInfo { height = 4f, distance = 12f } };
		camera_control.ladder_view_target = Make ("ladder_view").transform;
		camera_control.ladder_view_target.position = new Vector3 (0f, 0.1f, 0f);
		camera_control.free_cam_text = Make ("free_cam_text", null, false);

		// Level 0 opens with the crew's story; the others go straight to the controls.
		LevelStartAnim start = Make ("level_start").AddComponent<LevelStartAnim> ();
		start.fire_fighters = Make ("fire_fighters", null, false);
		for (int loop = 0; loop < 3; loop++)
			Make ("fireman" + loop, start.fire_fighters).AddComponent<Animator> ();
		start.image = Make ("start_image", null, false);
		// The other nine entries keep default(LevelStart), which is Controls, the enum's first
		// member.
		start.level_start_info = new LevelStart[10];
		start.level_start_info [0] = LevelStart.ControlsStory;

		GameObject climber = Make ("climber", null, false);
		climber.AddComponent<Animator> ();
		Climbing climbing = climber.AddComponent<Climbing> ();
		climbing.current_position = Make ("climb_start");
		climbing.target = Make ("climb_target");
		climbing.target.transform.position = new Vector3 (0f, 8f, 2f);
	}

	/// <summary>
	/// The truck and its back part: controller (off until the controls take it), wheel, pause, collider.
	/// </summary>
	static GameObject Vehicle(string name, GameObject parent)
	{
		GameObject vehicle = Make (name, parent);
		vehicle.AddComponent<EVP.VehicleController> ().enabled = false;
		vehicle.AddComponent<SteeringWheel> ();
		vehicle.AddComponent<EVP.RigidbodyPause> ();
		vehicle.AddComponent<Collider> ();
		return vehicle;
	}
}
