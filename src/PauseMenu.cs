/*
 * Level-1 pause menu with resume and quit buttons over a dark fader. Show sets Game.paused, and
 * resuming shows the pause button, which clears it. Update fades the fader in while paused and
 * deactivates the menu once it has faded out after unpausing.
 */
using UnityEngine;

public class PauseMenu : Interface {
	MenuOptionEffect resumeButton;
	MenuOptionEffect quitButton;
	const float faderAlpha = 0.8f;
	SpriteRenderer fader;
	Color faderColor = Color.black;
	float animationTimer;

	void OnResume(){
		Show<PauseButton>();
	}
	
	void OnQuit(){
		// Quit fades to black first and loads menuscene only when the fade completes.
		LoadingFader.Show(() => Application.LoadLevel("menuscene"));
	}

	protected override void Init ()
	{
		interfaceLevel = 1;

		faderColor.a = 0f;
		fader = Utils.Create<SpriteRenderer>(transform,new Vector3(0f,0f,-4.5f),"fader");
		fader.sprite = Resources.Load<Sprite>("Textures/blank");
		fader.color = faderColor;

		resumeButton = MenuOptionEffect.CreateMenuOption(transform, new Vector3(- MainCamera.size.y + 0.5f, MainCamera.size.y * 0.1f, -5f), "resume",0.05f, OnResume);
		quitButton = MenuOptionEffect.CreateMenuOption(transform, new Vector3(- MainCamera.size.y + 0.5f, - MainCamera.size.y * 0.3f, -5f), "quit",0f, OnQuit);
	}

	protected override void Show ()
	{
		base.Show ();
		Game.paused = true;
		resumeButton.Show();
		quitButton.Show();
	}

	protected override void Hide ()
	{
		resumeButton.Hide();
		quitButton.Hide();
	}

	void Update () {
		if(Game.paused){
			// The timer is capped at faderAlpha, 0.8, and alpha is timer * 0.7, so the fader peaks
			// at 0.56 opacity.
			if(animationTimer < faderAlpha){
				animationTimer += Time.deltaTime;
				if(animationTimer > faderAlpha){
					animationTimer = faderAlpha;
				}
				faderColor.a = animationTimer * 0.7f;
				fader.color = faderColor;
			}
		}else{
			if(animationTimer > 0f){
				animationTimer -= Time.deltaTime;
				if(animationTimer < 0f){
					animationTimer = 0f;
					base.Hide();
				}
				faderColor.a = animationTimer * 0.7f;
				fader.color = faderColor;
			}
		}
	}
}
