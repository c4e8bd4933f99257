using UnityEngine;

/// <summary>
/// The level clock. It stays stopped until TimeStopResume(true) and counts scaled time down. At zero
/// it stops and offers the rewarded video.
/// </summary>
public class TimeSystem : MonoBehaviour {

	public float	time_left = 180f;
	bool			running;

	public void TimeStopResume(bool value)
	{
		running = value;
	}

	public void ResetTime(float value)
	{
		time_left = value;
	}

	void Update()
	{
		if (running) {
			time_left -= Time.deltaTime;
			if (time_left <= 0f) {
				time_left = 0f;
				running = false;
				Debug.Log ("Time up");
				GamePlayInfo.instance.game_manager.RewardedPanel ();
				}
			}
	}
}
