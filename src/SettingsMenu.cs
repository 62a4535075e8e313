/*
 * Level-1 settings screen with sound, music and back buttons. Each toggle flips the stored
 * setting, saves it at once and refreshes the labels. Hide animates the buttons out and
 * deactivates the object after half a second, unless it is shown again first.
 */
using UnityEngine;

public class SettingsMenu : Interface {
	MenuOptionEffect soundButton;
	MenuOptionEffect musicButton;
	MenuOptionEffect backButton;




	void BackMainMenuClick(){
		Show<MainMenuOptions>();
	}

	void SwitchSoundClick(){
		Settings.Sound = !Settings.Sound;
		Settings.Save();
		SetTexts();
	}

	void SwitchMusicClick(){
		Settings.Music = !Settings.Music;
		// Turning music off stops both players, while turning it on restarts only the menu music.
		if(!Settings.Music){
			Music.game.Stop();
			Music.menu.Stop();
		}else{
			Music.menu.Play();
		}
		Settings.Save();
		SetTexts();
	}
	
	//=====================================================================================================

	void SetTexts(){
		// Labels follow the current settings, for example "sound off" after sound is disabled.
		soundButton.control.SetText("sound " + ((Settings.Sound) ? "on" : "off"));
		musicButton.control.SetText("music " + ((Settings.Music) ? "on" : "off"));
	}


	protected override void Init ()
	{
		interfaceLevel = 1;
		// The "." text is replaced by SetTexts at the end of Init.
		soundButton = MenuOptionEffect.CreateMenuOption(transform, new Vector3(0f, MainCamera.size.y * 0.1f), ".",0.1f, SwitchSoundClick);
		musicButton = MenuOptionEffect.CreateMenuOption(transform, new Vector3(0f,- MainCamera.size.y * 0.3f), ".",0.05f, SwitchMusicClick);
		backButton = MenuOptionEffect.CreateMenuOption(transform, new Vector3(0f, - MainCamera.size.y * 0.7f), "back",0f, BackMainMenuClick, TextAnchor.MiddleLeft);
		SetTexts();
	}

	protected override void Show ()
	{
		soundButton.Show();
		musicButton.Show();
		backButton.Show();
		CancelInvoke ("Disactive");
		base.Show ();
	}

	protected override void Hide ()
	{
		soundButton.Hide();
		musicButton.Hide();
		backButton.Hide();
		CancelInvoke ();
		Invoke ("Disactive",0.5f);
	}

	void Disactive(){
		base.Hide();
	}
}
