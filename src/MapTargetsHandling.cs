/*
 * A component with no members, added to the game_play_info object and held as
 * GamePlayInfo.map_targets.
 */
using UnityEngine;

public class MapTargetsHandling : MonoBehaviour {
}
