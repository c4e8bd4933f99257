/*
 * Resets the ladder through this component by forwarding to the linked LadderMovement's
 * ResetValues.
 */
using UnityEngine;

public class LadderControlReset : MonoBehaviour {

	public LadderMovement ladder;

	public void ResetLadderValues()
	{
		ladder.ResetValues ();
	}
}
