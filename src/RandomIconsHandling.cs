using UnityEngine;

/// <summary>
/// Shows one random icon of the set and changes it every few seconds. Each icon's button calls
/// GameManager.AdIcons with its URL.
/// </summary>
public class RandomIconsHandling : MonoBehaviour {

	public GameObject[]	icons;
	public float		change_time = 3f;
	int					current;

	public void StartUpdateIcon()
	{
		InvokeRepeating ("UpdateIcon", 0f, change_time);
	}

	void UpdateIcon()
	{
		icons [current].SetActive (false);
		current = Random.Range (0, icons.Length);
		icons [current].SetActive (true);
	}
}
