/*
 * Music players found by the names game_music and menu_music, each restarting itself when its clip
 * ends. A shared volume value backs musicEnable and SetVolume. It is applied to currentSource, the
 * last source started with inMainThread set. Each player also eases its own volume toward
 * needVolume at 0.2 per second and stops when it fades to zero.
 */
using UnityEngine;

[RequireComponent (typeof (AudioListener))]
[RequireComponent (typeof (AudioSource))]
public class Music : MonoBehaviour {
	public const float MAXIMUM_VOLUME = 0.5f;
	public static AudioSource currentSource;
	public AudioSource source;
	Action action;
	
	static float currentSound = 1f;
	public static bool musicEnable {
		get{
			return currentSound > 0.25f;//current volume not muted
		}set{
			if(value != musicEnable){
				if(value){
					if(currentSound < 0.25f && currentSource != null){//if music was muted
						currentSource.volume = MAXIMUM_VOLUME;
						currentSource.Play();//set max volueme and start
					}
					// Enabling restores MAXIMUM_VOLUME, 0.5; the 0.25 threshold tells that apart
					// from the muted value 0.
					currentSound = MAXIMUM_VOLUME;
				}else{
					currentSound = 0f;
				}
				if(currentSource != null){
					currentSource.volume = currentSound;//set volume
				}
			}
		}
	}

	public static Music menu;
	public static Music game;

	void Awake(){
		game = GameObject.Find("game_music").GetComponent<Music>();
		menu = GameObject.Find("menu_music").GetComponent<Music>();

		// Looping works through the action: when Update sees that a playing source has stopped, it
		// calls Play again.
		game.SetAction(() => game.Play());
		menu.SetAction(() => menu.Play());
	}
	
	public static void SetVolume(float volume){
		currentSound = volume;
		if(currentSource != null){
			currentSource.volume = currentSound;
		}
	}
	
	public  AudioSource Play(bool inMainThread = true, float volume = -1){
		if(volume < 0f){
			volume = currentSound;
		}
		if(audio != null){
			// A source that is already playing is left as is, including its volume and
			// currentSource.
			if(!audio.isPlaying){
				audio.Play();
				playing = true;
				audio.volume = volume;
				if(inMainThread){
					
					currentSource = audio;
					currentSource.volume = volume;
				}
			}
			return audio;
		}
		return null;
	}

	public  void Stop(){
		if(audio != null && audio.isPlaying){
			audio.Stop();
			playing = false;
		}
	}

	public void SetAction(Action newAction){
		action = newAction;
	}

	bool playing = false;
	float volume;
	public float needVolume;
	public float loopStart;
	void Update(){
		if(!audio.isPlaying  && playing){
			playing = false;
			if(action != null){
				action();
			}
		}
		
		// Fade example: volume 0.5 toward needVolume 0 takes 2.5 seconds, then Stop clears playing
		// so the end-of-clip action does not restart it.
		if(volume != needVolume && audio != null){
			if(volume > needVolume){
				volume -= Time.deltaTime * 0.2f;
				if(volume <= needVolume){
					volume = needVolume;
					if(volume <= 0f){
						Stop();
					}
				}
				audio.volume = volume;
			}else{
				volume += Time.deltaTime * 0.2f;
				if(volume >= needVolume){
					volume = needVolume;
				}
				audio.volume = volume;
			}
		}
	}
}
