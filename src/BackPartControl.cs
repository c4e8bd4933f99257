/*
 * Steers a vehicle object from a steering wheel component instead of standard input. Start sets
 * device control, caches both components and disables VehicleStandardInput; Update then copies the
 * wheel's clamped value into steerInput.
 */
using EVP;
using UnityEngine;

public class BackPartControl : MonoBehaviour
{
    public GameObject back_part;


    public ControlType control_type;


	VehicleController vc;
	SteeringWheel steer_wheel;


	void Start ()
    {

        // Assigned before the check below, so whatever value the Inspector held, Start takes the
        // branch that disables standard input.
        control_type = ControlType.Device_Control;

        vc = back_part.GetComponent<VehicleController>();
		steer_wheel = back_part.GetComponent<SteeringWheel>();

		if (control_type == ControlType.Device_Control)
            back_part.GetComponent<VehicleStandardInput>().enabled = false;
        else
            back_part.GetComponent<VehicleStandardInput>().enabled = true;
    }

    void Update ()
    {
		if(control_type == ControlType.Device_Control && vc != null)
        {
			// Written every frame while device control is active.
			vc.steerInput = steer_wheel.GetClampedValue ();
		}
	}
}
