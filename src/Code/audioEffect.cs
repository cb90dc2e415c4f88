/*
 * Wraps one clip: Play queues a "Play" script event carrying the clip name, and PlayInstantly
 * plays the clip on the "AudioEffects" AudioSource and records the start time. isPlaying returns
 * true exactly once, after the clip's length has passed, and then resets.
 */
using UnityEngine;
public class audioEffect{

	AudioClip clip;
	/// <summary>
	/// A value of -1 means the clip was never started or its end has already been reported.
	/// </summary>
	float startTime = -1;
	public audioEffect(AudioClip s)
	{
		clip = s;
	}
	
	public void Play(string name)
	{
		System.Collections.Generic.List<string> _temp = new System.Collections.Generic.List<string>();
		_temp.Add(clip.name);
		ScriptManager._sm.addScriptEvent("Play", name, _temp);
		
	}
	
	public void PlayInstantly()
	{
		AudioSource effects = GameObject.Find("AudioEffects").GetComponent<AudioSource>();
		
		effects.PlayOneShot(clip);
		startTime = Time.time;
	}
	
	public bool isPlaying()
	{
		if(startTime == -1)
		{
			return false;
		}
		
		// Once the clip has ended, the first call returns true and clears startTime, so later
		// calls return false.
		if(Time.time - startTime >= clip.length )
		{
			startTime = -1;
			return true;
		}
		return false;
	}
}
