/*
 * Fades a full-screen quad's "_Alpha" to black and back, in two separate tracks. In the room
 * track, startFadeIn raises alpha over fadeTimer and can fade the music; it then waits until
 * _fadeoutCompleted becomes true, fades back out over 60 units, and calls RoomManager.AfterFadeIn.
 * In the script track, FadeIn and FadeOut holds at black between the two phases, and each phase
 * calls ScriptManager.stopBlocking when it finishes. DirtyStart must run first to build the mesh
 * and find the music source, and UpdateCall must be called every frame to advance either track.
 */
using UnityEngine;
using System.Collections.Generic;

public class FadeToBlack : BaseObjectClass {
	
	AudioSource musicSource;
	public static bool fadeOutMusic;
	public bool fadeIn;
	public bool fadeOut;
	public float fadeTimer;
	public float fadeDTtimer;
	float alpha;
	public bool wait;
	
	//for scriptfunctions
	public bool _on;
	public bool _forfunctionFadeIn;
	public bool _forfunctionFadeOut;
	float _forfunctionFadeTimer;
	float _forfunctionFadeDTtimer;
	float _forfunctionAlpha;
	public bool _forfunctionWait;
	public bool _forfunctionOn;
	
	public bool _fadeoutCompleted;
	public bool fadeInInstant;
	
	float musicVolume = 1;
	public FadeToBlack(){}
	public void DirtyStart() {
		musicSource = GameObject.Find("Audio").GetComponent<AudioSource>();
		musicVolume = musicSource.volume;
		_renderLayer = BaseObjectClass.RenderLayer.FADETOBLACK;
		// The quad follows the camera's x and y, spans one unit per screen pixel, and is centered
		// on this object. The triangles 0,1,2 and 0,2,3 cover it.
		transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, transform.position.z);
		Vector3[] verticies = new Vector3[4];
		Vector2[] uv = new Vector2[4];
		int[] triangles = new int[6];
		float screenX = ((float)Screen.width) * 0.5f * -1;
		float screenX2 = ((float)Screen.width) * 0.5f;
		float screenY = ((float)Screen.height) * 0.5f * -1;
		float screenY2 = ((float)Screen.height) * 0.5f;
		
		verticies[0] = new Vector3(screenX, screenY);
		verticies[1] = new Vector3(screenX2,screenY);
		verticies[2] = new Vector3(screenX2,screenY2);
		verticies[3] = new Vector3(screenX,screenY2);
		
		uv[0] = new Vector2(0,0);
		uv[1] = new Vector2(1,0);
		uv[2] = new Vector2(1,1);
		uv[3] = new Vector2(0,1);
		
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		
		triangles[3] = 0;
		triangles[4] = 2;
		triangles[5] = 3;
		
		Mesh _mesh = new Mesh();
		_mesh.vertices = verticies;
		_mesh.triangles = triangles;
		_mesh.uv = uv;
		GetComponent<MeshFilter>().mesh = _mesh;
		fadeIn = false;
		fadeOut = false;
		alpha = 0f;
	}
	
	public void UpdateCall() {
		if(fadeIn) {
			if(!fadeInInstant){
				// The timer grows by 100 per second, so a fadeTimer of 60 reaches full black in
				// 0.6 seconds.
				fadeDTtimer += Time.deltaTime * 100;
				alpha = fadeDTtimer/fadeTimer;
				if(fadeOutMusic && !Audio.instance.disableAudio){
					// Music volume falls from 1 toward 0 in step with the fade.
					musicVolume = 1 - (fadeDTtimer/fadeTimer);
					musicSource.volume = musicVolume;
				}
				// While the game has just started, the screen is held fully black instead of
				// ramping.
				if(MainScript.instance._gameJustStarted)
					GetComponent<MeshRenderer>().material.SetFloat("_Alpha", 1f);
				else
					GetComponent<MeshRenderer>().material.SetFloat("_Alpha", alpha);
			}
			// fadeOut is set here, but the out phase starts only once wait clears, because wait is
			// checked first.
			if(fadeDTtimer > fadeTimer) {
				fadeIn = false;
				fadeOut = true;
				fadeDTtimer = 0;
				_fadeoutCompleted = false;
				wait = true;
				if(fadeOutMusic) {
					fadeOutMusic = false;
					if(!Audio.instance.disableAudio){
						musicVolume = 1;
					}
					musicSource.Stop();
				}
			}
		}else if(wait) {
			if(_fadeoutCompleted) {
				fadeTimer=0;
				wait = false;
				// startFadeOut resets the timer and sets a duration of 60.
				startFadeOut(60);
			}
		}else if(fadeOut) {
			if(!fadeInInstant){
				fadeDTtimer += Time.deltaTime * 100;
				alpha = 1 - (fadeDTtimer/fadeTimer);
				GetComponent<MeshRenderer>().material.SetFloat("_Alpha", alpha);
			}
			if(fadeDTtimer > fadeTimer) {
				fadeOut = false;
				fadeDTtimer = 0;
				GetComponent<MeshRenderer>().enabled = false;
				GBV._GBV._rm.GetComponent<RoomManager>().AfterFadeIn();
			}
		}
		
		// fadeInInstant pins alpha at 0.5 after the phase logic, overriding whatever that logic
		// set.
		if(fadeInInstant) {
			alpha = 0.5f;
			GetComponent<MeshRenderer>().material.SetFloat("_Alpha", alpha);
		}
		
		// The script track runs after the room track in the same call, so its alpha write wins
		// when both are active.
		if(_forfunctionFadeIn) {
			_forfunctionFadeDTtimer += Time.deltaTime * 100;
			_forfunctionAlpha = _forfunctionFadeDTtimer/(_forfunctionFadeTimer);
			GetComponent<MeshRenderer>().material.SetFloat("_Alpha", _forfunctionAlpha);
			if(_forfunctionFadeDTtimer > _forfunctionFadeTimer) {
				_forfunctionFadeIn = false;
				_forfunctionFadeDTtimer = 0;
				_forfunctionWait = true;
				ScriptManager._sm.stopBlocking(this.name);
			}
		}else if(_forfunctionWait) {
		}else if(_forfunctionFadeOut) {
			_forfunctionFadeDTtimer += Time.deltaTime * 100;
			_forfunctionAlpha = 1 - (_forfunctionFadeDTtimer/(_forfunctionFadeTimer));	
			GetComponent<MeshRenderer>().material.SetFloat("_Alpha", _forfunctionAlpha);
			if(_forfunctionFadeDTtimer > _forfunctionFadeTimer) {
				_forfunctionFadeOut = false;
				_forfunctionFadeIn = false;
				_forfunctionFadeDTtimer = 0;
				_forfunctionWait = false;
				GetComponent<MeshRenderer>().enabled = false;
				ScriptManager._sm.stopBlocking(this.name);
			}
		}
	}
	
	
	
	public void startFadeIn(float time) {
		if(!fadeInInstant){
			GetComponent<MeshRenderer>().enabled = true;
		}
		fadeTimer = time;
		fadeDTtimer = 0;
		fadeIn = true;
		alpha = 0f;
		
		GBV._GBV.characters.ClearSpeechBubbles();
			
	}
	public void startFadeOut(float time){
		fadeTimer = time;
		fadeDTtimer = 0;
		fadeOut = true;
		alpha = 1f;
	}
	public void startFadeInScript(float time) {
		
		GetComponent<MeshRenderer>().enabled = true;
		// The duration is 60 minus the argument, so 20 gives 40 units, or 0.4 seconds. An argument
		// of 60 or more leaves no positive duration, so the fade finishes on the next update.
		_forfunctionFadeTimer = 60 - time;
		_forfunctionFadeDTtimer = 0;
		_forfunctionFadeIn = true;
		_forfunctionAlpha = 0f;
		
		_forfunctionWait = false;
	}
	
	public void startFadeOutScript(float time){
		_forfunctionFadeTimer = 60 - time;
		_forfunctionFadeDTtimer = 0;
		_forfunctionFadeOut = true;
		_forfunctionAlpha = 1f;
		_forfunctionWait = false;
		_forfunctionFadeIn = false;
	}
	
	/// <summary>
	/// prams[0] must be an integer string; it is passed as the time argument.
	/// </summary>
	public void FadeOut(List<string> prams){
		startFadeOutScript(int.Parse(prams[0]));
	}
	
	public void FadeIn(List<string> prams){
		startFadeInScript(int.Parse(prams[0]));
	}
}
