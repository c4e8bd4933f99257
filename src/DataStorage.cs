/*
 * Keeps one instance alive across scene loads and wraps PlayerPrefs in pairs of same-named
 * methods: the overload that takes a value writes it, and the one without reads it back. Per-item
 * keys add the number as a suffix, so vehicle 3 uses "Vehicle 3" and level 5's best time uses
 * "Time 5". The getters pass no default, so an unset key reads as 0. current_level, current_mode
 * and current_vehicle are plain fields held only in memory, for later scenes to read.
 */
using UnityEngine;

public class DataStorage : MonoBehaviour {

	public static DataStorage instance = null;

	public int current_level;
	public int current_mode; // 0 main mode , 1 free mode
	public int current_vehicle;

	public PurchaseHandler purchase_handler;
	public DrivingControl  driving_control;

	void Awake()
	{
		Debug.Log ("Data Storage");
		// A copy that arrives with a later scene destroys itself, so the first instance and its
		// in-memory fields survive.
		if (instance != null && instance != this) 
			{
				Debug.Log ("Destroy duplicate instance");
				Destroy (gameObject);
				return;
			}
		instance = this;

		DontDestroyOnLoad (gameObject);
		// These run on every first Awake: unset volumes start at 0.5 and vehicle 0 is always
		// marked unlocked.
		SoundVolume (PlayerPrefs.GetFloat ("Sound", 0.5f));
		MusicVolume (PlayerPrefs.GetFloat ("Music", 0.5f));
		VehicleStatus (0, 1);
	}

	public void DrivingMode(DrivingControl value)
	{
	PlayerPrefs.SetInt ("DrivingMode", (int)value);
	// Only this setter updates driving_control. The reading overload returns the stored pref and
	// leaves the field as it is.
	driving_control = value;
	}

	public DrivingControl DrivingMode()
	{
	return (DrivingControl)PlayerPrefs.GetInt ("DrivingMode");
	}

	public void Level(int level)
	{
		PlayerPrefs.SetInt ("Level", level);
	}
	
	public int Level()
	{
		return PlayerPrefs.GetInt ("Level");
	}

	public void FreeMode(int level)
	{
		PlayerPrefs.SetInt ("FreeMode", level);
	}
	
	public int FreeMode()
	{
		return PlayerPrefs.GetInt ("FreeMode");
	}

	public void SoundVolume(float value)
	{
		PlayerPrefs.SetFloat ("Sound", value);
	}

	public float SoundVolume()
	{
		return PlayerPrefs.GetFloat ("Sound");
	}

	public void MusicVolume(float value)
	{
		PlayerPrefs.SetFloat ("Music", value);
	}

	public float MusicVolume()
	{
		return PlayerPrefs.GetFloat ("Music");
	}

	public void Rating(int value)
	{
	PlayerPrefs.SetInt ("Rate_Us", value);
	}

	public int Rating()
	{
	return PlayerPrefs.GetInt ("Rate_Us");
	}

	public void SteeringSelection(int value)
	{
	PlayerPrefs.SetInt ("SteeringInput", value);
	}

	public int SteeringSelection()
	{
	return PlayerPrefs.GetInt ("SteeringInput");
	}

	public void Cash(float value)
	{
	PlayerPrefs.SetFloat ("Cash", value);
	}

	public float Cash()
	{
	return PlayerPrefs.GetFloat ("Cash");
	}
	
	public void VehicleStatus(int vehicle_number, int value)
	{
		PlayerPrefs.SetInt ("Vehicle "+vehicle_number.ToString(), value);
	}
	
	public int VehicleStatus(int vehicle_number)
	{
		return PlayerPrefs.GetInt ("Vehicle "+vehicle_number.ToString());
	}

	void UnlockVehicles()
	{
		// Writes status 1 for vehicles 0 through 5 and leaves any higher index untouched.
		for (int loop = 0; loop < 6; loop++) 
			{
				instance.VehicleStatus (loop,1);
			}
	}
	
	public void UnlockAllVehicles(int value)
	{
		UnlockVehicles ();
		PlayerPrefs.SetInt ("UnlockVehicles", value);
	}
	
	public int UnlockAllVehicles()
	{
		return PlayerPrefs.GetInt ("UnlockVehicles");
	}

	public void Medals(int level, int medal_count)
	{
		PlayerPrefs.SetInt ("Medal "+level.ToString(), medal_count);
	}

	public int Medals(int level)
	{
		return PlayerPrefs.GetInt ("Medal "+level.ToString());
	}

	public void BestTime(int level, float time)
	{
		PlayerPrefs.SetFloat ("Time "+level.ToString(), time);
	}
	
	public float BestTime(int level)
	{
		return PlayerPrefs.GetFloat ("Time "+level.ToString());
	}	
}
