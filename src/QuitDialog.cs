/*
 * Level-1 immediate-mode dialog whose two buttons quit the application or return to the main menu
 * options.
 */
using UnityEngine;

public class QuitDialog : Interface {
	
	protected override void Init ()
	{
		Debug.Log(GetType().Name);
		interfaceLevel = 1;

	}
	
	void OnGUI(){
		if(GUI.Button( QuadRect(3.5f, 4.5f,1f,1f), "V")){
			Debug.Log ("Quit");
			Application.Quit();
		}
		if(GUI.Button( QuadRect(5.5f, 4.5f,1f,1f), "X")){
			Show<MainMenuOptions>();
		}
	}
}
