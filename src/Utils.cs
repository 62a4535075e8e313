using UnityEngine;

/// <summary>
/// Builds objects in code: a named object with one component, or an object's component.
/// </summary>
public static class Utils {
	public static T Create<T>(Transform parent, Vector3 localPosition, string name) where T : Component{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.localPosition = localPosition;
		return obj.AddComponent<T>();
	}

	public static T GetOrCreateComponent<T>(GameObject obj) where T : Component{
		T component = obj.GetComponent<T>();
		if(component == null){
			component = obj.AddComponent<T>();
		}
		return component;
	}
}
