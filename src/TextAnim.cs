using UnityEngine;

/// <summary>
/// texts holds one object per TextType, by index.
/// </summary>
public class TextAnim : MonoBehaviour {

	public GameObject[] texts;

	public void ShowText(TextType type)
	{
		texts [(int)type].SetActive (true);
	}
}
