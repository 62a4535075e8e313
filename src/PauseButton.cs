/*
 * Level-1 pause button in the top-right corner that opens the pause menu. While Game.paused is set
 * it slides up by two units over 0.2 seconds, and it slides back once the flag is cleared.
 */
using UnityEngine;

public class PauseButton : Interface {
	Transform pauseButtonTransform;
	const float maxAnimationTime = 0.2f;
	float animationTimer;

	void OnPauseClick(){
		SoundEffects.Button.Play();
		Show<PauseMenu>();
	}

	protected override void Init ()
	{
		interfaceLevel = 1;
		var button = Utils.Create<SpriteRenderer>(transform, new Vector3(MainCamera.size.x - 0.5f, MainCamera.size.y - 0.5f), "pause_btn");
		button.sprite = Resources.Load<Sprite>("Textures/pause");
		ButtonCollider.AddToObject(button.gameObject, 2f , OnPauseClick);
		pauseButtonTransform = button.transform;
	}

	protected override void Show ()
	{
		// Showing the button clears Game.paused, and this is how resuming from the pause menu
		// unpauses.
		Game.paused = false;
		base.Show ();
	}

	/// <summary>
	/// Hide is empty, so the button stays active under the pause menu and keeps animating.
	/// </summary>
	protected override void Hide ()
	{
	}

	public override void UpdateState ()
	{
		MoveButton();
	}

	void MoveButton(){
		pauseButtonTransform.localPosition = new Vector3(MainCamera.size.x - 0.5f, MainCamera.size.y - 0.5f + (animationTimer / maxAnimationTime) * 2f);
	}

	void Update () {
		if(Game.paused){
			if(animationTimer < maxAnimationTime){
				animationTimer += Time.deltaTime;
				if(animationTimer > maxAnimationTime){
					animationTimer = maxAnimationTime;
				}
				MoveButton();
			}
		}else{
			if(animationTimer > 0f){
				animationTimer -= Time.deltaTime;
				if(animationTimer < 0f){
					animationTimer = 0f;
				}
				MoveButton();
			}
		}
	}
}
