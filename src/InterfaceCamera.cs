/*
 * Sets up an orthographic overlay camera that draws only layer 8 over the other cameras and keeps
 * a static worldSpace half-extent in step with the screen. Awake creates the camera if none is
 * assigned, then takes its orthographicSize. Update watches for resolution changes, recomputes
 * worldSpace and calls Interface.UpdateInterface.
 */
using UnityEngine;

public class InterfaceCamera : MonoBehaviour 
{
	public const int Layer = 8;
	public static InterfaceCamera instance;
	
	public Camera interfaceCamera;
	
	readonly Vector3 INTERFACE_CAMERA_POSITION = new Vector3(0, 0, -10);
	
	private int currentWidth;
	private int currentHeight;

	private float cameraHeight = 6;
	public static Vector2 worldSpace	= new Vector2(Screen.width, Screen.height) * (7.68f / Screen.height);
	
	private static 	float screenSize	= Screen.height;	
	
	void Awake () 
	{
		instance = this;

		if (interfaceCamera == null) 
		{
			GameObject cameraObject = new GameObject("InterfaceCamera");
			cameraObject.transform.parent = transform;
			cameraObject.transform.position = INTERFACE_CAMERA_POSITION;
			
			interfaceCamera = cameraObject.AddComponent<Camera>();
			// A depth of 10 and clear flags of Nothing draw this camera after lower-depth cameras
			// without erasing what they drew.
			interfaceCamera.depth 			= 10;
			interfaceCamera.isOrthoGraphic 	= true;
			interfaceCamera.orthographicSize= cameraHeight;
			interfaceCamera.clearFlags 		= CameraClearFlags.Nothing;
			interfaceCamera.nearClipPlane 	= 0.3f;
			interfaceCamera.farClipPlane 	= 100;	
			interfaceCamera.cullingMask		= 1 << Layer;
		}
		
		// Reading the size back lets an assigned camera's size override the default of 6.
		cameraHeight = interfaceCamera.orthographicSize;

		UpdateAspect();
	}
	
	public static void UpdateAspect()
	{
		screenSize = Screen.height;
		if (instance != null)
			worldSpace 	= new Vector2(Screen.width, Screen.height) * (instance.cameraHeight / Screen.height);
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
	
	/// <summary>
	/// Maps pixels to units centred on the screen, the same way Control.FindCoords does.
	/// </summary>
	public Vector2 FindCoords(Vector2 touchPosition)
	{
		return ((cameraHeight * 2 / screenSize * touchPosition) - worldSpace);
	}
}
