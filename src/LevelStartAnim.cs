/*
 * Chooses how a level starts. In Adventure mode, or for a level marked ControlsStory, it plays an
 * intro with the firefighter group, an emergency message and a bell, and enables player controls
 * when the timed sequence ends. Otherwise it hides the firefighters and enables controls at once.
 */
using UnityEngine;
using System.Collections;

public class LevelStartAnim : MonoBehaviour {

    public GameObject fire_fighters;
    private GameObject[] fire_man;
	public GameObject image;
    public LevelStart[] level_start_info;

	void Start () {
        


        if (DataStorage.instance.current_mode == Mode.Adventure|| level_start_info[DataStorage.instance.current_level]==LevelStart.ControlsStory)
        {
            fire_fighters.SetActive(true);
            fire_man = new GameObject[fire_fighters.transform.childCount];

            for (int i = 0; i < fire_man.Length; i++)
            {
                fire_man[i] = fire_fighters.transform.GetChild(i).gameObject;
                // Every child's Animator gets the same Forward value.
                fire_man[i].GetComponent<Animator>().SetFloat("Forward",0.8f);
            }

            GamePlayInfo.instance.task_text.ShowText(TextType.Emergency);
            GamePlayInfo.instance.sound_manager.BellSound();

            StartCoroutine(wait());
        }
        else if(level_start_info[DataStorage.instance.current_level]!=LevelStart.ControlsStory)
        {
            fire_fighters.SetActive(false);
            GamePlayInfo.instance.game_manager.GenericControls(true);
            GamePlayInfo.instance.vc.PlayerSetting();
        }
	}
    


    /// <summary>
    /// The sequence lasts 4.5 seconds: the image shows at 2s, the firefighters hide at 3.5s, and at
    /// 4.5s the image hides and controls turn on.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);

		image.SetActive (true);
        yield return new WaitForSeconds(1.5f);

        for (int i = 0; i < fire_man.Length; i++)
        {
            fire_man[i].SetActive(false);
        }
        yield return new WaitForSeconds(1f);


		image.SetActive (false);

		GamePlayInfo.instance.game_manager.GenericControls (true);

        GamePlayInfo.instance.vc.PlayerSetting();


    }

}
