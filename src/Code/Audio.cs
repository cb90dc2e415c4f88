using UnityEngine;

// The scene's music player, beside the Audio object's AudioSource: the game's sound effects by name,
// the menu's music and sound options, pause, and the music's state in the save files (GBV's audio fields).
public class Audio : MonoBehaviour {

	public static Audio instance;

	public AudioClip[] _audio;
	public bool disableAudio;

	private bool pausedWhilePlaying;

	void Awake() {
		instance = this;
	}

	public void PauseMusic(bool val) {
		if (val) {
			pausedWhilePlaying = pausedWhilePlaying || audio.isPlaying;
			audio.Pause();
		} else if (pausedWhilePlaying) {
			pausedWhilePlaying = false;
			audio.Play();
		}
	}

	public void UpdateMutes() {
		disableAudio = !MainMenuController.instance.optionMusic;
		audio.volume = disableAudio ? 0f : 1f;
		GameObject effects = GameObject.Find("AudioEffects");
		if (effects != null) {
			effects.GetComponent<AudioSource>().volume = MainMenuController.instance.optionSFX ? 1f : 0f;
		}
	}

	public void saveNow() {
		GBV._GBV.audioClipName = audio.clip != null ? audio.clip.name : string.Empty;
		GBV._GBV.audioIsPlaying = audio.isPlaying || pausedWhilePlaying;
		GBV._GBV.audioLoop = audio.loop;
		GBV._GBV.audioTime = audio.time;
	}

	public void loadNow() {
		audio.Stop();
		pausedWhilePlaying = false;
		audio.clip = GBV._GBV.audioClipName == string.Empty ? null : (AudioClip)Resources.Load("Audio/Music/" + GBV._GBV.audioClipName, typeof(AudioClip));
		audio.loop = GBV._GBV.audioLoop;
		audio.time = GBV._GBV.audioTime;
		if (audio.clip != null && GBV._GBV.audioIsPlaying) {
			audio.Play();
		}
		UpdateMutes();
	}
}
