using UnityEngine;

/// <summary>
/// One task per level, by index. The current level's task is set in Awake, before VehicleManager
/// reads it in Start.
/// </summary>
public class TasksHandling : MonoBehaviour {

	public Task[] tasks;

	void Awake()
	{
		GamePlayInfo.instance.current_task = tasks [DataStorage.instance.current_level];
	}

	public void TaskComplete()
	{
		Debug.Log ("Task complete");
		GamePlayInfo.instance.game_manager.ActivePanel (3);
	}
}
