// Stand-in of Edy's Vehicle Physics (namespace EVP): only the members the game calls. There is no
// physics: a controller's speed follows its throttle and brake in the plainest way.
using System;
using UnityEngine;

namespace EVP
{
	public enum Mode { None, SmoothFollow, MouseOrbit, Fixed }

	public class VehicleController : MonoBehaviour
	{
		public float steerInput, throttleInput, brakeInput, handbrakeInput;
		public float maxSpeedForward = 27.78f;
		public float speed;

		// Throttle gains 5 m/s each second up to maxSpeedForward either way; brake or handbrake takes
		// 10 m/s each second off towards a stop.
		void Update()
		{
			if (brakeInput > 0f || handbrakeInput > 0f)
				speed = Math.Sign(speed) * Math.Max(0f, Math.Abs(speed) - 10f * Math.Max(brakeInput, handbrakeInput) * Time.deltaTime);
			else
				speed = Mathf.Clamp(speed + 5f * throttleInput * Time.deltaTime, -maxSpeedForward, maxSpeedForward);
		}
	}

	public class VehicleStandardInput : MonoBehaviour { }

	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause;
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public Mode mode;
		public Transform target;
		public Transform targetFixedPosition;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

		[Serializable]
		public class SmoothFollowSettings
		{
			public float height, distance;
		}
	}
}
