/*
 * Full-screen fade that persists across scene loads. Show moves it in front of the camera and
 * starts a one-second fade to black with a growing circle, then runs the supplied action at the
 * end. Hide fades it back and deactivates it. Only the first instance is kept, and later ones are
 * destroyed in Start.
 */
using UnityEngine;

public class LoadingFader : MonoBehaviour {
	public static LoadingFader instance;

	SpriteRenderer faderRenderer;
	SpriteRenderer circle;
	Color color = Color.black;
	bool show;
	const float showTime = 0.200f;
	float showTimer;

	void Start () {
		// A later copy clears the existing instance's show flag, which starts its fade-out, and
		// then removes itself.
		if(instance != null){
			instance.show = false;
			Destroy(gameObject);
			return;
		}
		instance = this;
		color.a = 0f;
		faderRenderer = Utils.GetOrCreateComponent<SpriteRenderer>(gameObject);
		faderRenderer.sprite = Resources.Load<Sprite>("Textures/blank");
		faderRenderer.color = color;
		circle = Utils.Create<SpriteRenderer>(transform, new Vector3(- MainCamera.size.x + 0.5f, - MainCamera.size.y + 0.5f, -0.1f), "circle");
		circle.sprite = Resources.Load<Sprite>("Textures/circle");
		circle.transform.localScale = Vector3.zero;
		transform.position = new Vector3(0.0f, 0.0f, -9.5f);
		gameObject.SetActive(false);
		DontDestroyOnLoad(gameObject);
	}
	
	Action action;
	public static void Show(Action action){
		if(instance != null){
			instance.transform.position = MainCamera.mainCamera.transform.position + new Vector3(0f, 0f, 0.5f); 
			instance.gameObject.SetActive(true);
			instance.action = action;
			instance.show = true;
		}
	}

	public static void Hide(){
		if(instance != null){
			instance.show = false;
		}
	}

	void SetCircleSize(){
		// Scale is zero until 0.2, grows to 1 at 0.4, shrinks to 0.8 at 0.6 and then holds. For
		// example, showTimer 0.5 gives 1.5, which becomes 1 - 0.5 * 0.2 = 0.9.
		float scale = showTimer * 5f - 1f;
		if(scale < 0f){
			scale = 0f;
		}else if(scale > 1f && scale < 2f){
			scale = 1 - (scale - 1f) * 0.2f;
		}
		else if(scale >= 2f){
			scale = 0.8f;
		}
		circle.transform.localScale = Vector3.one * 0.5f * scale;
	}

	void Update () {
		if(show){
			if(showTimer < 1){
				showTimer += Time.deltaTime ;
				if(showTimer >= 1f){
					showTimer = 1f;
					// At full black the fader and camera snap back to fixed positions before the
					// action runs.
					instance.transform.position = new Vector3(0.0f, 0.0f, -9.5f);
					MainCamera.mainCamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
					if(action != null){
						action();
					}
				}
				// Alpha is showTimer * 3, so it reaches 1 after a third of a second.
				color.a = showTimer * 3f;
				faderRenderer.color = color;
				SetCircleSize();
			}
		}else{
			if(showTimer > 0){
				showTimer -= Time.deltaTime;
				if(showTimer <= 0f){
					showTimer = 0f;
					instance.gameObject.SetActive(false);
				}
				color.a = showTimer * 3f;
				faderRenderer.color = color;
				SetCircleSize();
			}
		}
	}
}
