using UnityEngine;

/// <summary>
/// One-pedal driving: the pedal held down gives full throttle, released it brakes.
/// </summary>
public class SingleControl : MonoBehaviour {

	EVP.VehicleController	vc;
	SteeringWheel			steer_wheel;
	bool					pedal;
	bool					handbrake;

	/// <summary>
	/// Must run before Update drives anything, since vc stays null until then.
	/// </summary>
	public void PlayerManage()
	{
		vc = GamePlayInfo.instance.vehicle_controller;
		vc.enabled = true;
		vc.maxSpeedForward = 40f;
		steer_wheel = GamePlayInfo.instance.player.GetComponent<SteeringWheel> ();
		StopInput (false);
	}

	public void Pedal(bool value)
	{
		pedal = value;
	}

	/// <summary>
	/// true holds the handbrake and pauses both the truck and its back part. false releases them.
	/// </summary>
	public void StopInput(bool value)
	{
		pedal = false;
		handbrake = value;
		Debug.Log ("StopInput");
		GamePlayInfo.instance.player.GetComponent<EVP.RigidbodyPause> ().pause = value;
		GamePlayInfo.instance.truck_back_part.GetComponent<EVP.RigidbodyPause> ().pause = value;
	}

	void Update()
	{
		if (vc != null) {
			vc.steerInput = steer_wheel.GetClampedValue ();
			vc.throttleInput = pedal ? 1f : 0f;
			vc.brakeInput = pedal ? 0f : 1f;
			vc.handbrakeInput = System.Convert.ToInt32 (handbrake);
			}
	}
}
