// Stand-in of the Unity engine (UnityEngine): the built-in components and assets the game uses, with
// only the members it calls. Nothing is drawn or heard; an AudioSource prints what it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Collider : Component { }

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object value) && (bool)value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		bool paused;

		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip) { Say("PlayOneShot " + clip.name); }
		public void Play() { isPlaying = true; paused = false; Say("Play"); }
		public void Stop() { isPlaying = paused = false; Say("Stop"); }

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
			Say("Pause");
		}

		// Resumes only what Pause stopped.
		public void UnPause()
		{
			if (paused)
				Play();
		}

		void Say(string what) { Console.WriteLine("AudioSource " + name + ": " + what); }
	}
}
