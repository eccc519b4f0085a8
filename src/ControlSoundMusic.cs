/*
 * Flips mute on whichever of the two wired AudioSources is named.
 */
using UnityEngine;

public class ControlSoundMusic : MonoBehaviour {

	public AudioSource music;
	public AudioSource sound;
	
	public void ChangUIMusic () {
		music.mute = !music.mute;
	}
	
	public void ChangUISound () {
		sound.mute = !sound.mute;
	}
}
