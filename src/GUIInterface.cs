using UnityEngine;

/// <summary>
/// Keeps a single current interface; creating another type clears the previous one.
/// </summary>
public class GUIInterface : MonoBehaviour {
	public static GUIInterface currentInterface;

	public static T Create<T>(bool dontReplaceSimilar = true) where T : GUIInterface{

		GameObject obj = new GameObject();
		obj.name = "Interface";
		obj.transform.localPosition = Vector3.zero;
		obj.layer = 8;
		// The new GameObject is made even when the existing interface is returned.
		if(dontReplaceSimilar && currentInterface is T){
			return (T)currentInterface;
		}

		if(currentInterface != null){
			currentInterface.Clear();
		}
		
		GameObject gui = obj;
		currentInterface = gui.AddComponent<T>();
		return (T)currentInterface;
	}
	
	public static void UpdateInterface(){
		if(currentInterface != null){
			currentInterface.UpdateState();
		}
	}

	public virtual void UpdateState(){
	}


	public virtual void Clear(){
		Destroy (gameObject);
	}

}
