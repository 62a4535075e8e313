using UnityEngine;

/// <summary>
/// Clickable menu text; Show fades it in and Hide fades it out, each after the option's delay.
/// </summary>
public class MenuOptionEffect : MonoBehaviour {
	const float TEXT_SIZE = 1f;
	// Width of a character against its height, for the size of the click box.
	const float CHARACTER_WIDTH = 0.6f;
	// With a delay of at most 0.1 s a fade ends within 0.5 s, before the screens deactivate.
	const float FADE_TIME = 0.3f;

	public Label control;
	float delay;
	float fadeStart;
	float targetAlpha;
	BoxCollider box;
	ButtonCollider button;

	public static MenuOptionEffect CreateMenuOption(Transform parent, Vector3 position, string text, float delay, ButtonCollider.Action action, TextAnchor anchor = TextAnchor.MiddleCenter){
		MenuOptionEffect option = Utils.Create<MenuOptionEffect>(parent, position, text);
		option.delay = delay;
		option.control = Label.Create(option.transform, Vector3.zero, text, TEXT_SIZE);
		option.control.labelMesh.anchor = anchor;
		option.SetAlpha(0f);
		option.box = option.control.gameObject.AddComponent<BoxCollider>();
		option.button = ButtonCollider.AddToObject(option.control.gameObject, Vector3.one, action);
		option.FitBox();
		return option;
	}

	public void Show(){
		Fade(1f);
	}

	public void Hide(){
		Fade(0f);
	}

	void Fade(float alpha){
		targetAlpha = alpha;
		fadeStart = Time.time + delay;
	}

	void SetAlpha(float alpha){
		Color color = control.meshRenderer.material.color;
		color.a = alpha;
		control.meshRenderer.material.color = color;
	}

	/// <summary>
	/// Sizes the click box to the text, which SetText may change: the box lies beside the anchor as
	/// the text does, right of a left anchor and below an upper one.
	/// </summary>
	void FitBox(){
		TextAnchor anchor = control.labelMesh.anchor;
		button.size = new Vector3(control.labelMesh.text.Length * TEXT_SIZE * CHARACTER_WIDTH, TEXT_SIZE, 1f);
		box.size = button.size;
		box.center = new Vector3((1 - (int)anchor % 3) * 0.5f * box.size.x, ((int)anchor / 3 - 1) * 0.5f * box.size.y);
	}

	void Update () {
		FitBox();
		float alpha = control.meshRenderer.material.color.a;
		if(Time.time < fadeStart || alpha == targetAlpha){
			return;
		}
		float step = Time.deltaTime / FADE_TIME;
		SetAlpha(alpha < targetAlpha ? System.Math.Min(alpha + step, targetAlpha) : System.Math.Max(alpha - step, targetAlpha));
	}
}
