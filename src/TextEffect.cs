/*
 * Floating text that rises and fades over 1.8 seconds, then destroys itself. Show spawns it and
 * sets its text and colour before Start builds the label.
 */
using UnityEngine;

public class TextEffect : MonoBehaviour {

	Label label;
	Vector3 velocity;
	float lifeTimer = maxLifeTime;
	const float maxLifeTime = 1.800f;
	Color color = Color.white;
	string text;
	
	//initation functions===========================================================================================

	public static void Show(Vector3 position, string text, Color color, float moveUpVelocity = 2f){
		TextEffect effect = Utils.Create<TextEffect>(null, position, string.Empty);
		
		effect.text = text;
		effect.color = color;
		// Speed is distance divided by lifetime, so the default of 2 moves the text two units up
		// in total.
		effect.velocity = new Vector3(0f, moveUpVelocity / maxLifeTime , 0f);
	}
	
	void Start () {
		label = Label.Create(transform, Vector3.zero, text, 0.5f);
		color.a = 0f;
		label.SetColor(color);
	}
	
	// Update is called once per frame
	void Update () {
		if(lifeTimer > 0f){
			lifeTimer -= Time.deltaTime;
			if(lifeTimer < 0f){
				Destroy (gameObject);
			}
			
			// Alpha ramps up over the first 0.36 seconds and down over the last 0.36.
			if(lifeTimer < maxLifeTime * 0.2f){
				color.a = lifeTimer / (maxLifeTime * 0.2f);
			}else if(lifeTimer > maxLifeTime * 0.8f){
				color.a = (maxLifeTime - lifeTimer) / (maxLifeTime * 0.2f);
			}else{
				color.a = 1f;
			}
			label.SetColor(color);
		}
		transform.localPosition += velocity * Time.deltaTime; 
	}
}
