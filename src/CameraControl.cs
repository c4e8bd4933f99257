/*
 * Drives the vehicle camera controller on this object. SetCamera aims it at the player using the
 * current vehicle's height and distance. ChangeView cycles through follow, orbit and fixed
 * viewpoints, and TaskView pins the camera to a given transform. LadderViewAnim disables the
 * controller and glides the camera toward ladder_view_target on a repeating invoke. When the
 * camera arrives, LadderView re-enables the controller and applies any mode that ModeChange
 * requested during the glide. SetCamera must run before ChangeView, because ChangeView reads the
 * player's CameraView children.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public SmoothFollowInfo[] camera_view_info;
	public Transform             ladder_view_target;
	public GameObject            free_cam_text;

	EVP.VehicleCameraController	 camera_view;
	Transform					 anim_target;
	GameObject					 player_view_angle;

	int							 index;
	bool						 anim_playing;
	EVP.Mode					 mode_change;
	
	void Awake () 
	{
		camera_view = GetComponent<EVP.VehicleCameraController> ();
	}

	public void SetCamera()
	{
		player_view_angle = GamePlayInfo.instance.player.transform.FindChild ("CameraView").gameObject;
		camera_view.smoothFollowSettings.height = camera_view_info [DataStorage.instance.current_vehicle].height;
		camera_view.smoothFollowSettings.distance = camera_view_info [DataStorage.instance.current_vehicle].distance;
		camera_view.target = GamePlayInfo.instance.player.transform;
		camera_view.mode = EVP.Mode.SmoothFollow;
		index = 0;
	}

	public void ChangeView()
	{
		// index runs 0 for follow, 1 for orbit, then 2 up to childCount for the fixed points. With
		// 3 CameraView children it goes 0, 1, 2, 3, 4, and the -1 reset then wraps it to 0.
		if (index == player_view_angle.transform.childCount) {
			index = -1;
			}
		index++;
		if (index == 0) {
			camera_view.mode = EVP.Mode.SmoothFollow;
			}
		else if(index == 1){
			camera_view.mode = EVP.Mode.MouseOrbit;
			free_cam_text.SetActive(true);
			}
		else{
			camera_view.mode = EVP.Mode.Fixed;
			// Fixed views start at index 2, so index 2 uses child 0.
			camera_view.targetFixedPosition = player_view_angle.transform.GetChild(index-2).transform;
			free_cam_text.SetActive(false);
			}

		Debug.Log (index);
	}

	public void ModeChange(EVP.Mode mode)
	{
		// While the ladder glide runs, the request is only stored and LadderView replays it later.
		// None means no mode is pending.
		mode_change = mode;
		if (!anim_playing) {
			camera_view.mode = mode;
			mode_change = EVP.Mode.None;
			}
	}

	public void TaskView(Transform target)
	{
		camera_view.mode = EVP.Mode.Fixed;
		camera_view.targetFixedPosition = target;
	}

	public void LadderView()
	{
		anim_playing = false;
		camera_view.enabled = true;
		if (mode_change != EVP.Mode.None) {
			ModeChange(mode_change);
			}
		}

	public void LadderViewAnim()
	{
		anim_playing = true;
		camera_view.enabled = false;
		anim_target = ladder_view_target;
		InvokeRepeating ("UpdateView", 0f, 0.01f);
		}

	void UpdateView()
	{
		// Each tick covers 1% of the remaining gap, so 10 units becomes 9.9. The approach slows
		// near the target until the 0.005 cutoff cancels the repeat.
		transform.position = new Vector3 (Mathf.Lerp (transform.position.x, anim_target.transform.position.x,0.01f), Mathf.Lerp (transform.position.y, anim_target.transform.position.y,0.01f), Mathf.Lerp (transform.position.z, anim_target.transform.position.z,0.01f) );	
		transform.rotation = Quaternion.Lerp (transform.rotation, anim_target.transform.rotation, 0.01f);
		float dist = Vector3.Distance (transform.position, anim_target.transform.position);
		if (dist <  0.005) {
			CancelInvoke("UpdateView");
			LadderView();
			}
		}
}
