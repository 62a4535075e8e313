/*
 * Base class for screen menus, with one object per type placed under the main camera. Create
 * builds an object, registers it and leaves it inactive. Show<T> puts the registered object into a
 * ten-slot stack at its level. It first hides every shown interface at that level and above, then
 * drops the stack entries above it. Subclasses override Init, Show, Hide and UpdateState, and
 * destroying an object unregisters its type.
 */
using UnityEngine;
using System.Collections.Generic;

public class Interface : MonoBehaviour {
	public const int INTERFACE_LAYER = 8;

	public int interfaceLevel = 0;

	/// <summary>
	/// Maps a 10x10 grid onto the largest centred square of the screen. On 1920x1080, unitSize is
	/// 108 and x is offset by 420, so QuadRect(3.5, 4.5) starts at (798, 486).
	/// </summary>
	public Rect QuadRect(float x, float y, float w = 1f, float h = 1f){
		if(Screen.width > Screen.height){
			float size = (Screen.width - Screen.height) / 2f;
			float unitSize = Screen.height /10f;

			return new Rect(size + x * unitSize, y * unitSize, w * unitSize, h * unitSize);
		}else{
			float size = (Screen.height - Screen.width) / 2f;
			float unitSize = Screen.width /10f;
						
			return new Rect(x * unitSize, size + y * unitSize, w * unitSize, h * unitSize);
		}
	}


	static Dictionary<System.Type, Interface> hierarchy = new Dictionary<System.Type, Interface>();
	
	static Interface[] stack = new Interface[10];
	
	//Main Part ==================================================================================
	
	public static T Create <T>(int interfaceLevel = 0) where T : Interface{
		// A second Create for a type returns the registered instance and ignores the new
		// interfaceLevel.
		if(hierarchy.ContainsKey(typeof(T))){
			return (T) hierarchy[typeof(T)];
		}
		
		GameObject obj = new GameObject();
		obj.transform.parent = MainCamera.mainCamera.transform;
		obj.transform.position = Vector3.zero;
		obj.name = typeof(T).Name;
		
		T tobj = obj.AddComponent<T>();
		
		
		hierarchy.Add(typeof(T) , tobj);
		// interfaceLevel is set before Init, so an Init that assigns its own level overrides the
		// argument.
		tobj.interfaceLevel = interfaceLevel;
		tobj.Init();
		obj.SetActive(false);
		return tobj;
	}

	public static void Show <T>(int needLevel = -1) where T : Interface{
		if(hierarchy.ContainsKey(typeof(T))){
			int level = needLevel;
			// A negative needLevel means the interface's own level; levels of 10 or more fall
			// outside the stack.
			if(level < 0){
				level = hierarchy[typeof(T)].interfaceLevel;
			}
			
			HideLevel(level);
			
			ClearLevelStack(level);

			stack[level] = hierarchy[typeof(T)];
			stack[level].Show();
			
		}else{
			Debug.LogWarning("Interace does not Exist");
		}
	}

	public static void HideLevel(int fromLevel = 0){
		for(int i = stack.Length - 1 ; i >= fromLevel ; i--){
			if(stack[i] != null){
				stack[i].Hide();
			}
		}
	}

	public static void ClearLevelStack(int fromLevel = 1){
		for(int i = fromLevel + 1 ; i < stack.Length ; i++){
			stack[i] = null;
		}
	}

	//===========================================================================================

	public static void UpdateInterface(){
		if(hierarchy != null){
			foreach(Interface inter in hierarchy.Values){
				inter.UpdateState();
			}
		}
	}

	protected virtual void Init(){}
	
	protected virtual void Show(){
		gameObject.SetActive(true);

	}
	
	protected virtual void Hide(){
		gameObject.SetActive(false);
	}
	
	protected virtual void OnDestroy(){
		hierarchy.Remove(GetType());

	}

	#region Can be override

	public virtual void UpdateState(){
	}
	#endregion
}
