/*
 * Plays sound through three sources: looped music, one-shot effects picked by index into
 * soundClips, and looped galloping at a pitch the caller gives. The static MusicEnabled and
 * soundsEnabled switches are read on each call, not cached.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
	public AudioSource music;
	public AudioSource sounds;
	public AudioSource galloping;

	public AudioClip musicClip;
	public AudioClip[] soundClips;

	// -1: the background music; else sound i, once
	public void playMusic(int i)
	{
		if(i == -1)
		{
			if(StaticVariables.MusicEnabled)
			{
				music.clip = musicClip;
				music.loop = true;
				music.Play();
			}
		}
		else if(StaticVariables.soundsEnabled)
		{
			sounds.clip = soundClips[i];
			sounds.loop = false;
			sounds.Play();
		}
	}

	public void PlayGalloping(float pitch)
	{
		if(StaticVariables.soundsEnabled)
		{
			galloping.pitch = pitch;
			galloping.loop = true;
			galloping.Play();
		}
	}

	public void stopGallopingSound()
	{
		// Stops whether or not sounds are enabled.
		galloping.Stop();
	}
}
