/*
 * Level-selection screen. Init loads progress and lays out one clickable point per level along a
 * randomly wandering line, and each point loads its level through Game.LoadLevel. Show and Hide
 * only set a flag. Update then scales the points up or down and deactivates the object once they
 * shrink to zero.
 */
using UnityEngine;

public class LevelInterface : Interface {
	MenuOptionEffect backButton;
	SpriteRenderer[] levelPoint;
	float[] levelSize;
	Sprite circle, ring;
	bool show;
	float showTime;

	void BackMainMenuClick(){
			Show<MenuInterface>();
	}

	void LoadLevel(int num){
		Game.LoadLevel(num);
		base.Hide();
	}
	
	//===================================================================================
	
	protected override void Init ()
	{
		Progress.Load("game_progress.xml");
		
		circle = Resources.Load<Sprite>("Textures/circle");
		ring = Resources.Load<Sprite>("Textures/ring");


		levelPoint = new SpriteRenderer[Progress.Levels.Length];
		float phase = 0f;
		for(int i = 0 ; i < Progress.Levels.Length ; i++){

			// Each point's height drifts from the previous one by up to 0.8 units; SetPosition
			// later changes x but keeps this y.
			phase += Random.Range(-0.8f, 0.8f);
			levelPoint[i] = Utils.Create<SpriteRenderer>(transform, new Vector3(i * 2f, phase ), "level_" + i);
			levelPoint[i].sprite = circle;
			levelPoint[i].transform.localScale = Vector3.one * Random.Range(0.7f, 1.3f);
			// Copying i into lev gives each lambda its own index, since capturing the shared loop
			// variable would make every point load the same level.
			int lev = i;
			ButtonCollider.AddToObject(levelPoint[i].gameObject, 1f , () => LoadLevel(lev));
		}

		SetPosition();

		backButton = MenuOptionEffect.CreateMenuOption(transform, new Vector3(0f, - MainCamera.size.y * 0.7f), "back", 0, BackMainMenuClick ,TextAnchor.MiddleLeft);
	}
	

	
	void SetPosition(){
		// Level 0 is never checked, so lastOpenLevel stays 0 when no later level is unlocked.
		int lastOpenLevel = 0;

		for(int i = 1 ; i < Progress.Levels.Length ; i++){
			if(!Progress.Levels[i].locked){
				lastOpenLevel = i;
			}
		}
		for(int i = 0 ; i < Progress.Levels.Length ; i++){

			// Levels before the last open one show a ring, the rest a circle; locked points are
			// neither drawn nor clickable.
			if(i < lastOpenLevel){
				levelPoint[i].sprite = ring;
			}
			else{
				levelPoint[i].sprite = circle;
			}
			levelPoint[i].enabled = !Progress.Levels[i].locked;
			levelPoint[i].GetComponent<ButtonCollider>().enabled = !Progress.Levels[i].locked;
			// Shifts x left as more levels open: with lastOpenLevel 3, point 3 lands at (6 - 3) *
			// 0.8 = 2.4 and point 0 at -2.4.
			levelPoint[i].transform.localPosition = new Vector3((i * 2f - lastOpenLevel) * 0.8f , levelPoint[i].transform.localPosition.y);
			levelPoint[i].transform.localScale = Vector3.one * showTime;
		}
	}

	void Update () {
		if(show){
			if(showTime < 1f){
				// showTime changes by two units per second, so a full show or hide takes half a
				// second.
				showTime += Time.deltaTime * 2f;
				if(showTime > 1f){
					showTime = 1f;
				}
				for(int i = 0 ; i < Progress.Levels.Length ; i++){
					levelPoint[i].transform.localScale = Vector3.one * showTime;
				}
			}
		}else{
			if(showTime > 0f){
				showTime -= Time.deltaTime * 2f;
				if(showTime <= 0f){
					showTime = 0f;
					base.Hide();
				}
				for(int i = 0 ; i < Progress.Levels.Length ; i++){
					levelPoint[i].transform.localScale = Vector3.one * showTime;
				}
			}
		}
	}

	protected override void Show ()
	{
		base.Show ();
		backButton.Show();
		SetPosition();
		show = true;
	}
	
	protected override void Hide ()
	{
		backButton.Hide();
		show = false;
	}
}
