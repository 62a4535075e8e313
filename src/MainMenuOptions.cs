/*
 * Level-1 start and settings buttons that open the level or settings screen. Hide animates the
 * buttons out and deactivates the object half a second later, unless a new Show cancels that.
 */
using UnityEngine;

public class MainMenuOptions : Interface {
	MenuOptionEffect startButton;
	MenuOptionEffect settingsButton;

	void OnStartClick(){
		Show <LevelInterface> ();
	}
	
	void OnSettingsClick(){
		Show <SettingsMenu> ();
	}
	
	
	//==========================================================================
	
	protected override void Init ()
	{
		interfaceLevel = 1;

		startButton = MenuOptionEffect.CreateMenuOption(transform, new Vector3(- MainCamera.size.y + 0.5f, MainCamera.size.y * 0.1f), "start",0.05f, OnStartClick,TextAnchor.MiddleLeft);
		settingsButton = MenuOptionEffect.CreateMenuOption(transform, new Vector3(- MainCamera.size.y + 0.5f, - MainCamera.size.y * 0.3f), "settings",0f, OnSettingsClick,TextAnchor.MiddleLeft);
	}
	
	protected override void Show ()
	{
		startButton.Show();
		settingsButton.Show();		
		CancelInvoke ("Disactive");
		base.Show();
	}
	
	protected override void Hide ()
	{
		startButton.Hide();
		settingsButton.Hide();
		// CancelInvoke with no name stops all pending invokes, so repeated hides leave only one
		// Disactive scheduled.
		CancelInvoke ();
		Invoke ("Disactive",0.5f);
	}
	
	void Disactive(){
		base.Hide();
	}
}
