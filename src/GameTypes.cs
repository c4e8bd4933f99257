using UnityEngine.UI;

/// <summary>
/// The child index of the vehicle controls, so the order must match it.
/// </summary>
public enum DrivingControl { SingleControl, DualControl }

public enum ControlType { Keyboard_Control, Device_Control }

public enum LevelStart { Controls, ControlsStory }

/// <summary>
/// The index of the text's object in TextAnim.
/// </summary>
public enum TextType { Emergency }

/// <summary>
/// Compared with DataStorage.current_mode: 1 is free mode.
/// </summary>
public static class Mode {

	public const int Adventure = 1;
}

[System.Serializable]
public class SliderInfo {

	public Slider slider;
	public float  slider_max_value;
	public float  slider_min_value;
	public float  change_ratio;
}

[System.Serializable]
public class SmoothFollowInfo {

	public float height;
	public float distance;
}
