/*
 * Turns UI input into EVP vehicle controller inputs for the player truck and its back part.
 * PlayerManage must run first: it fetches the controllers and wheels from GamePlayInfo, starts
 * GearCheck every second after a two-second delay, and releases the stop. Until then Update does
 * nothing, because vc is null. Each frame, Update copies the shared velocity, brake and handbrake
 * values into the controller and steers both parts from their SteeringWheel components. gear
 * indexes both gear_sprites and gear_shift_values, and GearCommonTask keeps the slider in step
 * with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DualControl : MonoBehaviour {
	
	public Slider          gear_slider;
	public Image           gear_image;
	public Sprite[]        gear_sprites;
	public float[]         gear_shift_values;
	public Image           race_image;
	public Sprite[]        race_sprites;

	GameObject 								  player;
	GameObject								  truck_back_part;
	EVP.VehicleController                     vc;
	public EVP.RigidbodyPause                 rigid_body;
	SteeringWheel						      steer_wheel;
	EVP.VehicleController					  back_part_vc;
	SteeringWheel							  back_part_steer;

	int velocity;
	float brake;
	bool handbrake;
	bool race;

	int   gear = 1;
	float previous_speed;

	void Start()
	{
	}

	public void PlayerManage()
	{
		player = GamePlayInfo.instance.player;
		vc = GamePlayInfo.instance.vehicle_controller;
		vc.enabled = true;
		Debug.Log (player.name + " Player name ");
		rigid_body = player.GetComponent<EVP.RigidbodyPause> ();
		steer_wheel = player.GetComponent<SteeringWheel> ();
		vc.maxSpeedForward = 40f;
		BackPartConfiguration ();
		InvokeRepeating ("GearCheck", 2f, 1f);
		StopInput (false);
	}

	void BackPartConfiguration()
	{
		truck_back_part= GamePlayInfo.instance.truck_back_part;
		back_part_vc = truck_back_part.GetComponent<EVP.VehicleController>();
		back_part_vc.enabled = true;
		back_part_steer = truck_back_part.GetComponent<SteeringWheel>();
	}

	void Update()
	{
		if (vc != null) {
			vc.throttleInput = velocity;
			vc.steerInput = steer_wheel.GetClampedValue ();
			
			vc.brakeInput = brake;
			vc.handbrakeInput = System.Convert.ToInt32 (handbrake);

			back_part_vc.steerInput = back_part_steer.GetClampedValue();
			}
	}
	
	public void VelocityInput()
	{
        race = true;
        race_image.sprite = race_sprites[1];
        velocity = 1;
        // A gear of 0 or below means reverse, so the throttle becomes -1.
        if (gear <= 0)
			{ 
		         velocity = velocity *-1;
			}
	}

	public void Brake(int value)
	{
		brake = value;
		// Braking ends the race press: the throttle drops to 0, and gears 0 and 2 fall back to 1.
		if (race) {
			race_image.sprite = race_sprites[0];
			velocity = 0;
			if (gear == 2 || gear == 0) {
				gear = 1;
				GearCommonTask();
			}
			race = false;
		}

		if (gear == 2 && vc.speed < 0.75f) {
			gear = 1;
			GearCommonTask();
		}
	}

	public void StopInput(bool value)
	{
		// StopInput(true) applies full brake, holds the handbrake and pauses both rigidbodies.
		// StopInput(false) releases all three.
		Brake(System.Convert.ToInt32 (value));
		handbrake = value;
		Debug.Log ("StopInput");
		GamePlayInfo.instance.player.GetComponent<EVP.RigidbodyPause> ().pause = value;
		GamePlayInfo.instance.truck_back_part.GetComponent<EVP.RigidbodyPause>().pause = value;
	}

	public void GearUpdate()
	{
		if (gear_slider.value > gear) {
			if (gear < gear_slider.maxValue) {
				gear++;
			}
		}
		else if(gear_slider.value < gear)
			{
			if (gear > gear_slider.minValue) {
				gear--;
				}
			// Stepping down to the slider minimum while throttle is applied switches the throttle
			// to reverse.
			if(gear == gear_slider.minValue && velocity != 0)
				{
					velocity = -1;
				}
			}
		GearCommonTask ();
        // Returning to gear 1 mid-race calls VelocityInput, which restores forward throttle after
        // a reverse.
        if (gear == 1 && race)
        {
            VelocityInput();
        }
	}

	void GearCheck()
	{
		if (vc.speed > gear_shift_values [gear]) {
			gear++;			
			GearCommonTask();
			}
		// If the speed has dropped since the last check, this picks the lowest gear from 1 whose
		// threshold exceeds the speed. With thresholds 0, 10, 20, 30 and a speed of 15, gear
		// becomes 2.
		if (vc.speed > 0 && previous_speed > vc.speed && gear > 0) {
			for(int loop = 1; loop < gear_shift_values.Length; loop++)
			{
				if(vc.speed < gear_shift_values[loop])
				{
					gear = loop;
					GearCommonTask();
					break;
				}
			}
		}
		previous_speed = vc.speed;
	}

	void GearCommonTask()
	{
		gear_slider.value = gear;
		gear_image.sprite = gear_sprites [gear];
	}
}
