using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundEffects : MonoBehaviour
{
	#region STATIC CLASS

	public static SoundEffects instance;

	void Start () 
	{
		// A duplicate destroys its own object and returns before loading clips, so the first
		// instance keeps its clips.
		if (instance != null) 
		{
			Destroy(gameObject);
			return;
		}

		instance = this;

		Button 		= new SoundClip(Resources.Load("Sounds/button") 	as AudioClip, audio);
		Move 		= new SoundClip(Resources.Load("Sounds/move") 		as AudioClip, audio);
		Switch 		= new SoundClip(Resources.Load("Sounds/switch") 	as AudioClip, audio);

		DontDestroyOnLoad(gameObject);
	}
	#endregion

	public class SoundClip
	{
		/// <summary>
		/// Конструктор - создает ссылку на звук
		/// </summary>
		/// <param name="audioClip">Ссылка на ресурс AudioClip</param>
		/// <param name="audioSource">Источник звука</param>
		public SoundClip(AudioClip audioClip, AudioSource audioSource)
		{
			clip = audioClip;
			source = audioSource;
		}
		
		/// <summary>
		/// Последний AudioSource объекта звука
		/// </summary>
		public AudioSource audioSource
		{
			get { return source; }
		}
		
		/// <summary>
		/// Проигрыш звука в потоке
		/// </summary>
		/// <param name="scale">Громкость звука</param>
		public void PlayThread(float scale = 1.0f)
		{
			// Replaces the shared source's clip; checks source.enabled, not Settings.Sound.
			source.clip   = clip;
			source.volume = scale;
			
			if (source.enabled)
				source.Play();
		}
		
		/// <summary>
		/// Проигрыш единичного звука, не тормозит текущий поток
		/// </summary>
		/// <param name="scale">Громкость звука</param>
		public void Play(float scale = 1.0f)
		{
			// PlayOneShot layers over the current clip; nothing plays while Settings.Sound is off.
			if (Settings.Sound) 
			{
				source.PlayOneShot(clip, scale);
			}
		}

		private AudioClip clip;
		/// <summary>
		/// Static, so all SoundClips share one source, and each constructor overwrites it.
		/// </summary>
		private static AudioSource source;
	}

	/// <summary>
	/// Звук кнопки
	/// </summary>
	public static SoundClip Button;
	
	/// <summary>
	/// Звук удаления
	/// </summary>
	public static SoundClip Move;
	
	/// <summary>
	/// Звук свапа местами
	/// </summary>
	public static SoundClip Switch;

	// Сcылка на компонент AudioSource
	private static AudioSource source;
}
