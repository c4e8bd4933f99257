/*
 * Treats the particle systems on this object's grandchildren as the fire's health. Start collects
 * them and sums their emission rates as the full-health total. Each frame, Update sums the rates
 * of the systems that still exist and fills the health bar with that share. When none remain, it
 * reports the task complete and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireHealth : MonoBehaviour {

	Image					 health;
	ParticleSystem[]		 particles;
	int                      count;
	float                    total;
	float                    emission_rate;
	bool					 check;

	void Start () 
	{
		health = GamePlayInfo.instance.health_bar;

		for (int loop = 0; loop < transform.childCount; loop++) {
			count = count + transform.GetChild(loop).childCount;
               }

		particles = new ParticleSystem[count];
		int pointer = 0;

		for (int loop = 0; loop < transform.childCount; loop++)
			{
			    for(int j = 0; j <  transform.GetChild (loop).childCount; j++)
				    {
				    particles[pointer] = transform.GetChild (loop).GetChild(j).GetComponent<ParticleSystem> ();
				    total += particles[pointer++].emissionRate;
				     }
			}
		health.fillAmount = 1;
	}

	void Update()
	{
		emission_rate = 0;
		check = false;
		for (int loop = 0; loop < particles.Length; loop++) 
			{
			// Destroyed systems compare equal to null in Unity, so they drop out of the sum.
			if(particles[loop] !=  null)
				{
					emission_rate += particles[loop].emissionRate;
					check = true;
				}
			}

		// For example, three systems at 10 give a total of 30. After one is destroyed, the bar
		// shows 20/30, about 0.67.
		health.fillAmount = emission_rate/total;
		if (!check) {
			check = true;
			GamePlayInfo.instance.task_handling.TaskComplete ();
			Destroy(gameObject);
			}
			
	}
}
