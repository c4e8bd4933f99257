/*
 * Plays the level's music, one-shot effects and engine sound on three separate sources, reading
 * their volumes from DataStorage once in Start, so later changes to the saved volumes do not reach
 * these sources. Effects and music pause separately, so one can be silenced while the other plays
 * on.
 */
using UnityEngine;

/// <summary>
/// Music, one-shot effects and the engine sound, at the volumes saved in DataStorage.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource	music_source;
	public AudioSource	sound_source;
	public AudioSource	vehicle_source;
	public AudioClip	bell_clip;
	public AudioClip	button_clip;
	public AudioClip	fail_clip;
	public AudioClip	complete_clip;

	void Start()
	{
		music_source.volume = DataStorage.instance.MusicVolume ();
		sound_source.volume = DataStorage.instance.SoundVolume ();
		// The engine sound follows the effects volume, not the music volume.
		vehicle_source.volume = DataStorage.instance.SoundVolume ();
		music_source.Play ();
	}

	public void BellSound()
	{
		sound_source.PlayOneShot (bell_clip);
	}

	public void ButtonPress()
	{
		sound_source.PlayOneShot (button_clip);
	}

	public void LevelFail()
	{
		sound_source.PlayOneShot (fail_clip);
	}

	public void LevelComplete()
	{
		sound_source.PlayOneShot (complete_clip);
	}

	public void VehicleSound(bool value)
	{
		if (value)
			vehicle_source.Play ();
		else
			vehicle_source.Stop ();
	}

	/// <summary>
	/// Pauses the effects, and resumes only what was paused.
	/// </summary>
	public void SoundHandling(bool value)
	{
		// true resumes and false pauses both the effects and the engine sound.
		if (value) {
			sound_source.UnPause ();
			vehicle_source.UnPause ();
			}
		else {
			sound_source.Pause ();
			vehicle_source.Pause ();
			}
	}

	public void MusicHandling(bool value)
	{
		if (value)
			music_source.UnPause ();
		else
			music_source.Pause ();
	}

	public void Stop()
	{
		// Only the effects source stops; music and engine sound carry on.
		sound_source.Stop ();
	}
}
