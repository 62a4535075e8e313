/*
 * Title screen that shows the main menu options along with itself and fades in a title label. A
 * tap hint pulses three seconds after showing and then every eight seconds until hidden.
 */
using UnityEngine;

public class MenuInterface : Interface {
	MenuOptionEffect gameName;
	ImpulseShowTap tap;
	
	//===========================================================================
	protected override void Init ()
	{
		gameName = MenuOptionEffect.CreateMenuOption(transform, new Vector3(- MainCamera.size.y + 0.5f, MainCamera.size.y * 0.6f), "Link",0.1f, ()=>{},TextAnchor.MiddleLeft);
		gameName.control.labelMesh.font = Resources.Load<Font>("Fonts/Big");
		// The label gets its own copy of the material, so turning it transparent white leaves the
		// font's material unchanged.
		gameName.control.meshRenderer.material = new Material(gameName.control.labelMesh.font.material);
		gameName.control.meshRenderer.material.color = new Color(1f,1f,1f,0f);
		tap = Utils.Create<ImpulseShowTap>(transform,new Vector3(-4.03f, 4.26f), string.Empty);
	}
	
	protected override void Show ()
	{
		
		Show <MainMenuOptions>();
		CancelInvoke ("Disactive");
		base.Show ();
		gameName.Show();
		Invoke ("ShowTap", 3f);
	}

	void ShowTap(){
		tap.SendImpulse(0);
		Invoke ("ShowTap",8f);
	}
	
	protected override void Hide ()
	{
		gameName.Hide();
		CancelInvoke ("ShowTap");
		Invoke("Disactive",0.6f);
	}

	void Disactive(){
		base.Hide();
	}
}
