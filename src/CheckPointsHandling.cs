/*
 * Reveals the child checkpoints one at a time in child order. Start hides all of them and shows
 * the first, and each UpdateCheckPoint call shows the next until none remain.
 */
using UnityEngine;

public class CheckPointsHandling : MonoBehaviour {

	GameObject[]	checkpoints;

	int index;

	void Start () 
	{
		checkpoints = new GameObject[transform.childCount];
		for (int loop = 0; loop < checkpoints.Length; loop++) {
			checkpoints [loop] = transform.GetChild (loop).gameObject;
			checkpoints [loop].SetActive (false);
			}
		checkpoints [index++].SetActive (true);
	}

	public void UpdateCheckPoint()
	{
		if (index < checkpoints.Length) {
			checkpoints [index++].SetActive (true);
			}
		}
}
