using UnityEngine;

/// <summary>
/// A level's task: where the truck starts and the marker over its fire.
/// </summary>
public class Task : MonoBehaviour {

	public Vector3		start_position;
	public Vector3		start_rotation;
	public GameObject	fire_indicator;

	public Vector3 Positions()
	{
		return start_position;
	}

	/// <summary>
	/// Euler angles in degrees.
	/// </summary>
	public Vector3 Rotations()
	{
		return start_rotation;
	}

	public void FireIndicator()
	{
		fire_indicator.SetActive (true);
	}
}
