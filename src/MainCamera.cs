/*
 * Publishes the attached camera and its half-extent in world units statically. When the resolution
 * changes, it recomputes the size and calls Interface.UpdateInterface; ExecuteInEditMode makes
 * this also run in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class MainCamera : MonoBehaviour
{
	public static Camera mainCamera;
	public static Vector2 size;
	
	private int currentWidth;
	private int currentHeight;
	
	public static void UpdateAspect()
	{
		if (mainCamera != null)
			size = new Vector2(Screen.width, Screen.height) * (mainCamera.orthographicSize / Screen.height);
	}
	
	void Awake () 
	{
		mainCamera = camera;

		UpdateAspect();
	}
	
	void Update () 
	{
		if (currentWidth != Screen.width || currentHeight != Screen.height) 
		{
			currentWidth  = Screen.width;
			currentHeight = Screen.height;
			
			UpdateAspect();
			Interface.UpdateInterface();
		}
	}
}
