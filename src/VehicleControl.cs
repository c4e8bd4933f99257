/*
 * Chooses between the single and dual driving controls by DataStorage.driving_control at each
 * call, and forwards the truck hand-off and input stops to the one chosen.
 */
using UnityEngine;

/// <summary>
/// Hands the truck to the driving controls chosen in DataStorage.
/// </summary>
public class VehicleControl : MonoBehaviour {

	public void PlayerSetting()
	{
		GamePlayInfo.instance.vehicle_manage.PlayerManage (DataStorage.instance.current_vehicle);
		GamePlayInfo.instance.game_manager.VehicleControls (true);
	}

	public void PlayerManage()
	{
		// Any value other than DualControl goes to the single controls.
		if (DataStorage.instance.driving_control == DrivingControl.DualControl)
			GamePlayInfo.instance.dual_controls.PlayerManage ();
		else
			GamePlayInfo.instance.single_controls.PlayerManage ();
	}

	public void StopInput(bool value)
	{
		if (DataStorage.instance.driving_control == DrivingControl.DualControl)
			GamePlayInfo.instance.dual_controls.StopInput (value);
		else
			GamePlayInfo.instance.single_controls.StopInput (value);
	}
}
