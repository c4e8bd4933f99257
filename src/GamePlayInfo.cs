/*
 * A per-scene registry that other scripts reach through the static instance to find the player,
 * its controllers and the level's managers. Awake replaces instance on every load without a
 * duplicate check and clears game_start, which GameManager.GenericControls later sets. Because
 * Awake runs before any Start in the scene, the instance is ready when other scripts start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayInfo : MonoBehaviour {

	public static GamePlayInfo instance;

	public GameManager game_manager;
	public VehicleManager			vehicle_manage;
	public VehicleControl           vc;
	public SingleControl			single_controls;
	public DualControl              dual_controls;
	public TasksHandling			task_handling;
	public SoundManager				sound_manager;
	public TimeSystem				time_manager;
	public TaskControls             task_controls;
	public LadderControlReset		ladder_reset;
	public CameraControl			camera_control;
	public MapTargetsHandling       map_targets;
	public TextAnim					task_text;

	public GameObject               player;
	public GameObject				truck_back_part;

	public EVP.VehicleController	vehicle_controller;
	public Task						current_task;
	public Image					health_bar;

	public bool						game_start;

	void Awake()
	{
		instance = this;
		game_start = false;
		Debug.Log ("GamePlayInfo");
	}

}
