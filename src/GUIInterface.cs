/*
 * Keeps at most one GUIInterface in currentInterface. Create either reuses it or replaces it, and
 * UpdateInterface passes on to its UpdateState.
 */
using UnityEngine;

public class GUIInterface : MonoBehaviour {
	public static GUIInterface currentInterface;

	public static T Create<T>(bool dontReplaceSimilar = true) where T : GUIInterface{

		if(dontReplaceSimilar && currentInterface is T){
			return (T)currentInterface;
		}

		GameObject obj = new GameObject();
		obj.name = "Interface";
		obj.transform.localPosition = Vector3.zero;
		obj.layer = Interface.INTERFACE_LAYER;

		// The old interface is cleared before currentInterface is overwritten, so its object is
		// destroyed instead of being left behind.
		if(currentInterface != null){
			currentInterface.Clear();
		}
		
		currentInterface = obj.AddComponent<T>();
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
