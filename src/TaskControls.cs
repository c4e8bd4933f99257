/*
 * A component with no members on the game_play_info object, held as GamePlayInfo.task_controls.
 */
using UnityEngine;

public class TaskControls : MonoBehaviour {
}
