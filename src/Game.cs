using UnityEngine;

/// <summary>
/// The component of the level "menuscene": builds what the scene holds, shows the title screen and
/// starts a level once the loading fader covers the screen.
/// </summary>
public class Game : MonoBehaviour {
	public static bool paused;
	// The level being played; -1 on the menus.
	static int level = -1;

	void Start () {
		level = -1;
		GameObject cameraObject = new GameObject("MainCamera");
		cameraObject.transform.position = new Vector3(0f, 0f, -10f);
		cameraObject.AddComponent<Camera>().isOrthoGraphic = true;
		cameraObject.AddComponent<MainCamera>();
		new GameObject("Control").AddComponent<Control>();
		new GameObject("InterfaceCamera").AddComponent<InterfaceCamera>();

		// Music.Awake finds both tracks, so their Awakes wait until both exist.
		gameObject.SetActive(false);
		CreateMusic("menu_music");
		CreateMusic("game_music");
		gameObject.SetActive(true);

		new GameObject("SoundEffects").AddComponent<SoundEffects>();
		new GameObject("LoadingFader").AddComponent<LoadingFader>();
		new GameObject("FPS").AddComponent<FPS>();

		Interface.Create<MenuInterface>();
		Interface.Create<MainMenuOptions>();
		Interface.Create<SettingsMenu>();
		Interface.Create<LevelInterface>();
		Interface.Create<QuitDialog>();
		Interface.Create<GameInterface>();
		Interface.Create<PauseButton>();
		Interface.Create<PauseMenu>();
		Interface.Show<MenuInterface>();
		if(Settings.Music){
			Music.menu.Play();
		}
	}

	void CreateMusic(string name){
		GameObject musicObject = new GameObject(name);
		musicObject.transform.parent = transform;
		musicObject.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Sounds/" + name);
		musicObject.AddComponent<Music>();
	}

	void Update () {
		// The back key, the phone's back button, asks to quit on the menus.
		if(level < 0 && Input.GetKeyDown(KeyCode.Escape)){
			Interface.Show<QuitDialog>();
		}
	}

	public static void LoadLevel(int num){
		level = num;
		LoadingFader.Show(() => {
			Interface.Show<GameInterface>();
			Music.menu.Stop();
			if(Settings.Music){
				Music.game.Play();
			}
			LoadingFader.Hide();
		});
	}
}
