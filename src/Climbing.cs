/*
 * On each enable, snaps to current_position and sets the Climb animator flag. A coroutine clears
 * the flag after 4 seconds, and one second later snaps the object to target.
 */
using UnityEngine;
using System.Collections;

public class Climbing : MonoBehaviour {

	Animator anim;
	public GameObject target;
    public GameObject current_position;

	void OnEnable () 
	{
        transform.position = current_position.transform.position;
        transform.rotation = current_position.transform.rotation;
        anim = GetComponent<Animator>();
        anim.SetBool("Climb", true);
		StartCoroutine (wait());
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(4f);
		anim.SetBool("Climb", false);
		yield return new WaitForSeconds(1f);
		transform.position = target.transform.position;
		transform.rotation = target.transform.rotation;
		}
		
}
