/*
 * Drives the gameplay scene through PlayTest: each test calls Play to save a reached level, choose
 * controls and open a level, then feeds Run command lines and checks the scene with Shown, Get and
 * Printed. A command line names an object, a type and member, then an argument, as in "truck
 * SteeringWheel.wheel_angle 100"; "frames N" lines let the game run on. Static engine state is
 * reset only by the PlayTest constructor, and the assembly attribute makes the tests run one at a
 * time.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 5-16: the gameplay scene.
/// </summary>
public class GamePlayTests : PlayTest {

	[Fact]
	public void Main_mode_starts_at_the_task_and_the_intro_hands_the_truck_over()
	{
		// Play (0, 0) saves level 0 as reached and opens level 0 with Dual, the default third
		// argument; without free mode the truck starts at (0, 0, 10) and only level0 is shown.
		Play (0, 0);
		Assert.True (Shown ("level0"));
		Assert.False (Shown ("level1"));
		Assert.Equal (new Vector3 (0f, 0f, 10f), Program.Find ("truck_root").transform.position);
		Assert.True (Shown ("emergency_text"));
		Assert.Contains ("PlayOneShot bell", Printed ());

		// The intro runs on frame counts: 105 frames bring the start image and fireman0, 80 more
		// hide the fireman with the controls still hidden, and 55 more bring the dual controls.
		Run ("frames 105");
		Assert.True (Shown ("start_image"));
		Assert.True (Shown ("fireman0"));
		Run ("frames 80");
		Assert.False (Shown ("fireman0"));
		Assert.False (Shown ("generic_controls"));
		Run ("frames 55");
		Assert.True (Shown ("generic_controls"));
		Assert.True (Shown ("dual_controls"));
		Assert.False (Shown ("single_controls"));
		// Once the intro hands over, the camera follows the truck in SmoothFollow at distance 12
		// and the engine sound is playing.
		VehicleCameraController camera = Get<VehicleCameraController> ("camera");
		Assert.Equal ("truck", camera.target.name);
		Assert.Equal (EVP.Mode.SmoothFollow, camera.mode);
		Assert.Equal (12f, camera.smoothFollowSettings.distance);
		Assert.True (Get<SoundManager> ("sound_manager").vehicle_source.isPlaying);
		// Sampling time_left and stepping 10 frames checks that the clock now counts down.
		float time_left = GamePlayInfo.instance.time_manager.time_left;
		Run ("frames 10");
		Assert.True (GamePlayInfo.instance.time_manager.time_left < time_left);
	}

	[Fact]
	public void Free_mode_starts_at_the_marker_with_every_level_and_the_intro()
	{
		// Setting current_mode to 1 before Play picks free mode: the truck starts at (-50, 0, -50)
		// and level5 shows although level 1 is played.
		Run ("data_storage DataStorage.current_mode 1");
		Play (1, 1);
		Assert.Equal (new Vector3 (-50f, 0f, -50f), Program.Find ("truck_root").transform.position);
		Assert.True (Shown ("level5"));
		Assert.True (Shown ("emergency_text"));
		// Free mode still plays the intro, but no task_button appears once the controls do.
		Run ("frames 240");
		Assert.True (Shown ("generic_controls"));
		Assert.False (Shown ("task_button"));
	}

	[Fact]
	public void Dual_control_pedals_and_gears_drive_the_truck()
	{
		Play (1, 1);
		VehicleController truck = Get<VehicleController> ("truck");
		Slider gear = Get<Slider> ("gear_slider");
		// Holding VelocityInput for 320 frames gives full throttle and shifts up to gear 3, whose
		// sprite the gear image then shows.
		Run ("dual_controls DualControl.VelocityInput", "frames 320");
		Assert.Equal (1f, truck.throttleInput);
		Assert.Equal (3f, gear.value);
		Assert.Equal ("gear3", Get<Image> ("gear_image").sprite.name);

		// The brake is pressed as a 0 then a 1 call; 150 frames of full brake shift the slider
		// back down to gear 1.
		Run ("dual_controls DualControl.Brake 0", "dual_controls DualControl.Brake 1", "frames 150");
		Assert.Equal (1f, truck.brakeInput);
		Assert.Equal (1f, gear.value);

		// The slider moves one gear a drag and stays within its range.
		Run ("dual_controls DualControl.Brake 0", "gear_slider Slider.value 5", "dual_controls DualControl.GearUpdate");
		Assert.Equal (2f, gear.value);
		// Shifting to the minimum while moving reverses.
		Run ("dual_controls DualControl.VelocityInput", "gear_slider Slider.value 0", "dual_controls DualControl.GearUpdate",
			"gear_slider Slider.value 0", "dual_controls DualControl.GearUpdate", "frames 40");
		Assert.Equal (-1f, truck.throttleInput);
		Assert.True (truck.speed < 0f);

		// Pausing freezes both bodies, the truck and back_part, and pulls the handbrake fully on.
		Run ("game_manager GameManager.ControlsHandling Pause", "frames 1");
		Assert.True (Get<RigidbodyPause> ("truck").pause);
		Assert.True (Get<RigidbodyPause> ("back_part").pause);
		Assert.Equal (1f, truck.handbrakeInput);
	}

	[Fact]
	public void Single_control_pedal_drives_and_brakes_and_the_wheel_steers()
	{
		Play (1, 1, "Single");
		VehicleController truck = Get<VehicleController> ("truck");
		Assert.True (Shown ("single_controls"));
		// Holding the pedal gives full throttle, a wheel angle of 100 gives steerInput 0.5, and 20
		// frames move the truck faster than 1.
		Run ("single_controls SingleControl.Pedal true", "truck SteeringWheel.wheel_angle 100", "frames 20");
		Assert.Equal (1f, truck.throttleInput);
		Assert.Equal (0.5f, truck.steerInput);
		Assert.True (truck.speed > 1f);

		// Releasing the pedal drops throttle to 0 and brakes fully within one frame, with no
		// separate Brake call.
		Run ("single_controls SingleControl.Pedal false", "frames 1");
		Assert.Equal (0f, truck.throttleInput);
		Assert.Equal (1f, truck.brakeInput);

		// As with the dual controls, pausing freezes both bodies and sets the handbrake.
		Run ("game_manager GameManager.ControlsHandling Pause", "frames 1");
		Assert.True (Get<RigidbodyPause> ("truck").pause);
		Assert.True (Get<RigidbodyPause> ("back_part").pause);
		Assert.Equal (1f, truck.handbrakeInput);
	}

	[Fact]
	public void Back_part_follows_its_own_wheel_with_its_keyboard_input_off()
	{
		Play (1, 1);
		// The back part steers from its own SteeringWheel: an angle of -300 gives steerInput -1,
		// while its VehicleStandardInput stays disabled.
		Run ("back_part SteeringWheel.wheel_angle -300", "frames 1");
		Assert.Equal (-1f, Get<VehicleController> ("back_part").steerInput);
		Assert.False (Get<VehicleStandardInput> ("back_part").enabled);
	}

	[Fact]
	public void Change_view_cycles_and_the_ladder_fly_to_holds_back_mode_changes()
	{
		Play (1, 1);
		VehicleCameraController camera = Get<VehicleCameraController> ("camera");
		// Each ChangeView call moves the camera on: MouseOrbit with free_cam_text shown, then
		// Fixed on view0 with the text hidden; four calls in all bring it back to SmoothFollow.
		Run ("camera CameraControl.ChangeView");
		Assert.Equal (EVP.Mode.MouseOrbit, camera.mode);
		Assert.True (Shown ("free_cam_text"));
		Run ("camera CameraControl.ChangeView");
		Assert.Equal (EVP.Mode.Fixed, camera.mode);
		Assert.Equal ("view0", camera.targetFixedPosition.name);
		Assert.False (Shown ("free_cam_text"));
		Run ("camera CameraControl.ChangeView", "camera CameraControl.ChangeView");
		Assert.Equal (EVP.Mode.SmoothFollow, camera.mode);

		// TaskView points the fixed view at the named marker.
		Run ("camera CameraControl.TaskView level1_marker");
		Assert.Equal ("level1_marker", camera.targetFixedPosition.name);
		// A ModeChange to MouseOrbit during the ladder fly-to leaves the camera Fixed; within 200
		// frames the held change takes effect and the camera has come to rest near (0, 0.1, 0).
		Run ("camera CameraControl.LadderViewAnim", "camera CameraControl.ModeChange MouseOrbit");
		Assert.Equal (EVP.Mode.Fixed, camera.mode);
		Run ("frames 200");
		Assert.True (camera.enabled);
		Assert.Equal (EVP.Mode.MouseOrbit, camera.mode);
		Assert.True (Vector3.Distance (camera.transform.position, new Vector3 (0f, 0.1f, 0f)) < 0.005f);
	}

	[Fact]
	public void Ladder_extends_second_then_third_section_and_resets_on_close()
	{
		Play (1, 1);
		// Opening the ladder controls also shows the ladder camera and the level1 marker.
		Run ("game_manager GameManager.LadderControls true");
		Assert.True (Shown ("ladder_controls"));
		Assert.True (Shown ("ladder_camera"));
		Assert.True (Shown ("level1_marker"));
		Transform second = Program.Find ("ladder_second").transform, third = Program.Find ("ladder_third").transform;

		// With the slider at 1 the second section moves first: after 12 frames it is at z 3 and
		// the third still at 0; 20 frames later the third is at 2.
		Run ("ladder_second LadderMovement.SliderDrag true", "ladder_slider Slider.value 1", "frames 12");
		Assert.Equal (3f, second.localPosition.z);
		Assert.Equal (0f, third.localPosition.z);
		Run ("frames 20");
		Assert.Equal (3f, second.localPosition.z);
		Assert.Equal (2f, third.localPosition.z);
		// Pulling back retracts in the opposite order: within 8 frames the third is back at 0
		// while the second holds at 3, and only the next frame moves the second, by 0.25, to 2.75.
		Run ("ladder_slider Slider.value -1", "frames 8");
		Assert.Equal (0f, third.localPosition.z);
		Assert.Equal (3f, second.localPosition.z);
		Run ("frames 1");
		Assert.Equal (2.75f, second.localPosition.z);

		// Closing the ladder controls puts the second section back at z 0, y 1.
		Run ("game_manager GameManager.LadderControls false");
		Assert.False (Shown ("ladder_controls"));
		Assert.Equal (0f, second.localPosition.z);
		Assert.Equal (1f, second.localPosition.y);

		// Closed while the third section held control, the second takes input again.
		Run ("ladder_slider Slider.value 1", "frames 20", "game_manager GameManager.LadderControls false");
		Run ("game_manager GameManager.LadderControls true", "ladder_slider Slider.value 1", "frames 4");
		Assert.Equal (1f, second.localPosition.z);
		Assert.Equal (0f, third.localPosition.z);
	}

	[Fact]
	public void A_shown_fireman_climbs_then_stands_at_the_target()
	{
		Play (1, 1);
		Transform climber = Program.Find ("climber").transform;
		// The position set before SetActive is overwritten: turning the climber on moves it to the
		// origin and sets Climb.
		climber.position = new Vector3 (5f, 5f, 5f);
		Run ("climber GameObject.SetActive true");
		Animator anim = Get<Animator> ("climber");
		Assert.Equal (new Vector3 (0f, 0f, 0f), climber.position);
		Assert.True (anim.GetBool ("Climb"));
		// Climb is cleared within 205 frames with the climber still at the origin; 55 frames later
		// it stands at (0, 8, 2).
		Run ("frames 205");
		Assert.False (anim.GetBool ("Climb"));
		Assert.Equal (new Vector3 (0f, 0f, 0f), climber.position);
		Run ("frames 55");
		Assert.Equal (new Vector3 (0f, 8f, 2f), climber.position);
	}

	[Fact]
	public void Checkpoints_show_one_by_one_as_the_truck_passes()
	{
		Play (1, 1);
		Assert.True (Shown ("level1_checkpoint0"));
		Assert.False (Shown ("level1_checkpoint1"));
		// A trigger by back_part changes nothing; only the truck passing checkpoint0 hides it and
		// shows checkpoint1, and checkpoint2 still stays hidden.
		Run ("level1_checkpoint0 CheckPointTrigger.OnTriggerEnter back_part");
		Assert.True (Shown ("level1_checkpoint0"));
		Assert.False (Shown ("level1_checkpoint1"));
		Run ("level1_checkpoint0 CheckPointTrigger.OnTriggerEnter truck");
		Assert.False (Shown ("level1_checkpoint0"));
		Assert.True (Shown ("level1_checkpoint1"));
		Assert.False (Shown ("level1_checkpoint2"));
	}

	[Fact]
	public void Putting_out_every_flame_completes_the_task_and_raises_the_saved_level()
	{
		Play (1, 1);
		// Zeroing flame0's emission and destroying flame1 leaves the health bar at 0.5 and the
		// task open.
		Run ("level1_flame0 ParticleSystem.emissionRate 0", "destroy level1_flame1", "frames 2");
		Assert.Equal (0.5f, GamePlayInfo.instance.health_bar.fillAmount);
		Assert.False (Shown ("complete_dialog"));

		// Destroying flame0 and level1_flames1 completes level 1: the saved level rises from 1 to
		// 2, the truck is paused, engine and music stop, the complete sound plays and the clock
		// stops.
		Run ("destroy level1_flame0", "destroy level1_flames1", "frames 2");
		Assert.True (Shown ("complete_dialog"));
		Assert.Equal (2, DataStorage.instance.Level ());
		Assert.True (Get<RigidbodyPause> ("truck").pause);
		SoundManager sound = GamePlayInfo.instance.sound_manager;
		Assert.False (sound.vehicle_source.isPlaying);
		Assert.False (sound.music_source.isPlaying);
		Assert.Contains ("PlayOneShot complete", Printed ());
		float time_left = GamePlayInfo.instance.time_manager.time_left;
		Run ("frames 10");
		Assert.Equal (time_left, GamePlayInfo.instance.time_manager.time_left);
	}

	[Fact]
	public void Rate_prompt_shows_on_levels_2_and_6_until_rated_and_an_older_level_raises_nothing()
	{
		// ActivePanel 3 on level 3 with 5 saved shows no rate dialog and leaves the saved level at
		// 5.
		Play (3, 5);
		Run ("game_manager GameManager.ActivePanel 3");
		Assert.False (Shown ("rate_dialog"));
		Assert.Equal (5, DataStorage.instance.Level ());

		Run ("data_storage DataStorage.current_level 2", "game_manager GameManager.ActivePanel 2");
		Assert.True (Shown ("rate_dialog"));
		Run ("game_manager GameManager.ControlsHandling Rate");
		Assert.False (Shown ("rate_dialog"));
		Assert.Contains ("OpenURL market://details", Printed ());
		Run ("game_manager GameManager.ActivePanel 2");
		Assert.False (Shown ("rate_dialog"));
	}

	[Fact]
	public void Finishing_the_newest_last_level_opens_the_final_panel_with_an_icon()
	{
		// With level 9 played and saved, ActivePanel 3 shows the final dialog instead of the
		// complete one, keeps the saved level at 9 and shows exactly one of the three icons.
		Play (9, 9);
		Run ("game_manager GameManager.ActivePanel 3", "frames 1");
		Assert.True (Shown ("final_dialog"));
		Assert.False (Shown ("complete_dialog"));
		Assert.Equal (9, DataStorage.instance.Level ());
		Assert.Single (new[] { "icon0", "icon1", "icon2" }, Shown);
	}

	[Fact]
	public void In_game_buttons_pause_help_restart_and_go_next()
	{
		Play (1, 1);
		TimeSystem clock = GamePlayInfo.instance.time_manager;
		// Pause stops the clock and Resume restarts it, unpausing the truck.
		Run ("game_manager GameManager.ControlsHandling Pause");
		Assert.True (Shown ("pause_dialog"));
		float time_left = clock.time_left;
		Run ("frames 10");
		Assert.Equal (time_left, clock.time_left);
		Run ("game_manager GameManager.ControlsHandling Resume", "frames 10");
		Assert.False (Shown ("pause_dialog"));
		Assert.False (Get<RigidbodyPause> ("truck").pause);
		Assert.True (clock.time_left < time_left);

		// Help sets timeScale to 0 and HelpCancel sets it back to 1.
		Run ("game_manager GameManager.ControlsHandling Help");
		Assert.True (Shown ("help_dialog"));
		Assert.Equal (0f, Time.timeScale);
		Run ("game_manager GameManager.ControlsHandling HelpCancel");
		Assert.False (Shown ("help_dialog"));
		Assert.Equal (1f, Time.timeScale);

		Run ("game_manager GameManager.AdIcons https://icon.test");
		Assert.Contains ("OpenURL https://icon.test", Printed ());

		GamePlayInfo played = GamePlayInfo.instance;
		// Restart reloads scene 3 with a new GamePlayInfo; Next loads scene 1 and moves
		// current_level from 1 to 2.
		Run ("game_manager GameManager.ControlsHandling Restart", "frames 1");
		Assert.Equal (3, Application.loadedLevel);
		Assert.NotSame (played, GamePlayInfo.instance);
		Run ("game_manager GameManager.ControlsHandling Next", "frames 1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (2, DataStorage.instance.current_level);
	}

	[Fact]
	public void Clock_at_zero_offers_the_video_and_cancelling_fails_the_level()
	{
		Play (1, 1);
		// With 0.1 left, 10 frames run the clock out and offer the video; WatchVideo sets the
		// clock to 120, and the following frame takes it just below.
		Run ("time_system TimeSystem.time_left 0.1", "frames 10");
		Assert.True (Shown ("video_dialog"));
		Run ("game_manager GameManager.ControlsHandling WatchVideo", "frames 1");
		Assert.False (Shown ("video_dialog"));
		Assert.InRange (GamePlayInfo.instance.time_manager.time_left, 119f, 119.99f);

		// Running out again and cancelling the video fails the level with its sound; Ok hides the
		// dialog and Home loads scene 0.
		Run ("time_system TimeSystem.time_left 0.01", "frames 2", "game_manager GameManager.ControlsHandling CancelVideo");
		Assert.True (Shown ("fail_dialog"));
		Assert.Contains ("PlayOneShot fail", Printed ());
		Run ("game_manager GameManager.ControlsHandling Ok");
		Assert.False (Shown ("fail_dialog"));
		Run ("game_manager GameManager.ControlsHandling Home", "frames 1");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void Sounds_play_and_pause_with_the_game()
	{
		Play (1, 1);
		SoundManager sound = GamePlayInfo.instance.sound_manager;
		// Music starts at 0.5, the storage's default music volume; pausing plays the button sound
		// and stops the engine sound, and resuming restarts it.
		Assert.Equal (0.5f, sound.music_source.volume);
		Assert.True (sound.music_source.isPlaying);
		Run ("game_manager GameManager.ControlsHandling Pause");
		Assert.Contains ("sound: PlayOneShot button", Printed ());
		Assert.False (sound.vehicle_source.isPlaying);
		Run ("game_manager GameManager.ControlsHandling Resume");
		Assert.True (sound.vehicle_source.isPlaying);
	}
}
