/*
 * When the player's collider enters, this asks the parent CheckPointsHandling to show the next
 * checkpoint and hides this one.
 */
using UnityEngine;

public class CheckPointTrigger : MonoBehaviour {
	void Start () {
	}

    void OnTriggerEnter(Collider other)
    {
    	Debug.Log( other.tag+" tag" );
    	if(other.tag == "Player")
    		{
	    		transform.parent.GetComponent<CheckPointsHandling> ().UpdateCheckPoint ();
	    		gameObject.SetActive (false);
    		}
    }
}
