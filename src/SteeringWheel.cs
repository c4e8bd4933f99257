using UnityEngine;

/// <summary>
/// The wheel the player turns. Its input is the angle over the maximum angle, from -1 to 1.
/// </summary>
public class SteeringWheel : MonoBehaviour {

	public float wheel_angle;
	public float maximum_steering_angle = 200f;

	public float GetClampedValue()
	{
		return Mathf.Clamp (wheel_angle / maximum_steering_angle, -1f, 1f);
	}
}
