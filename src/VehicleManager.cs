/*
 * Spawns the first player vehicle at a mode-dependent pose and later registers its first child as
 * the active player in the shared game state. Start picks the pose; PlayerManage stores the player
 * and its vehicle controller, then enables input, camera and sound.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour {

    public GameObject[] players;

    public GameObject free_mode_position;

    // Use this for initialization
    void Start () {

        // Main mode (0) starts at the current task's position and Euler rotation; free mode uses the
        // free-roam marker.
        if (DataStorage.instance.current_mode == 0)
        {
            players[0].transform.position = GamePlayInfo.instance.current_task.Positions();
            players[0].transform.rotation = Quaternion.Euler(GamePlayInfo.instance.current_task.Rotations());
        }
        else
        {
            players[0].transform.position = free_mode_position.transform.position;
            players[0].transform.rotation = free_mode_position.transform.rotation;
        }
        // Activated only after its pose is set, so it first appears at the chosen spawn.
        players[0].SetActive(true);

    }

    public void PlayerManage(int index)
    {
        GamePlayInfo.instance.player = players[0].transform.GetChild(0).gameObject;
       
        // The first child must carry an EVP.VehicleController. Otherwise the stored controller is
        // null.
        GamePlayInfo.instance.vehicle_controller = GamePlayInfo.instance.player.GetComponent<EVP.VehicleController>();

        GamePlayInfo.instance.vc.PlayerManage();
        GamePlayInfo.instance.vc.StopInput(false);
        GamePlayInfo.instance.camera_control.SetCamera();
        GamePlayInfo.instance.sound_manager.VehicleSound(true);


    }
}
