/*
 * Turns touch or mouse input into a fixed pool of TouchInfo slots whose positions are in units
 * centred on the screen, and publishes up to four in-use slots each frame. Update first frees the
 * slots that ended last frame, then sends each input event to AddTouch, UpdateTouch or EndTouch by
 * finger id, and finally rebuilds activeTouches. On other platforms the left mouse button drives
 * id 0, and holding LeftControl adds a second touch with id 1 at the screen centre. Awake must run
 * before Update, because it allocates the touches array.
 */
using UnityEngine;

public enum TouchState
{	
	Begin= 0,
	Touch= 1,
	End	= 2,
	None= 3
}

public struct TouchInfo
{
	public int 			id;
	public TouchState 	state;
	public Vector2 		position;
	public Vector2		previosPosition;
}

public class Control : MonoBehaviour
{
	public static	float 	cameraHeight= 6.0f;
	/// <summary>
	/// Half the screen size in units where the screen height maps to cameraHeight; for example,
	/// 1920x1080 with 6 gives (10.67, 6). Awake recomputes it from the current screen.
	/// </summary>
	public static 	Vector2 worldSpace	= new Vector2(Screen.width, Screen.height) * (Control.cameraHeight / Screen.height);
	
	private static 	float 	screenSize	= Screen.height;	
	private static 	Vector2 screen		= new Vector2(Screen.width, Screen.height);
	private static 	TouchState ctrlState = TouchState.None; 

	public static TouchInfo[] touches;
	
	public static int touchCount  =  8;
	public static int activeTouchCount  = 0;
	public static TouchInfo[] activeTouches = new TouchInfo[4];
	
	private static bool useTouchControl;
	public static Vector2 mousePosition;
	
	void Awake()
	{
		screenSize 	= Screen.height;
		worldSpace 	= new Vector2(Screen.width, Screen.height) * (Control.cameraHeight / Screen.height);	
		screen		= new Vector2(Screen.width, Screen.height);
		
		// An id of -1 marks a slot as free, and each lookup below searches for that value.
		touches 	= new TouchInfo[Control.touchCount];
		
		for (int i = 0; i < Control.touchCount; i ++) 
		{
			touches[i].id = -1;
		}
		
		useTouchControl = (Application.platform == RuntimePlatform.Android ||
		                   Application.platform == RuntimePlatform.IPhonePlayer ||
		                   Application.platform == RuntimePlatform.WP8Player);
	}
	
	private void FindActiveTouches()
	{
		activeTouchCount = 0;
		
		for (int i = 0; i < Control.touchCount; i ++) 
		{
			if (touches[i].id >= 0) 
			{
				activeTouches[activeTouchCount] = touches[i];
				activeTouchCount ++;
				
				// Stops at four because activeTouches holds only four entries, so any further
				// in-use slots are left out.
				if (activeTouchCount >= 4) 
				{
					return;
				}
			}
		}
	}

	private Vector2 FindCoords(Vector2 touchPosition)
	{
		// Scales pixels by 2*cameraHeight/height and subtracts worldSpace, so the centre maps to
		// the origin: at 1920x1080, pixel (960,540) gives (0,0) and (0,0) gives (-10.67,-6).
		return ((cameraHeight * 2 / screenSize * touchPosition) - worldSpace);
	}
	
	private void ClearTouches()
	{
		for (int i = 0; i < Control.touchCount; i ++) 
		{
			// Runs at the start of Update, so a slot stays in the End state for exactly one frame
			// before it is freed.
			if (touches[i].state == TouchState.End) 
			{
				touches[i].id = -1;
				touches[i].state = TouchState.None;
			}
		}
	}
	
	private void AddTouch(int id, Vector2 position)
	{
		for (int i = 0; i < Control.touchCount; i ++) 
		{
			// If every slot is taken, the new touch is dropped. The previous position starts equal
			// to the current one, so the first delta is zero.
			if (touches[i].id == -1)
			{
				touches[i].id = id;
				touches[i].state = TouchState.Begin;
				touches[i].position = FindCoords(position);
				touches[i].previosPosition = FindCoords(position);

				break;
			}
		}
	}
	
	private void UpdateTouch(int id, Vector2 position)
	{
		for (int i = 0; i < Control.touchCount; i ++) 
		{
			// An id with no slot, such as a finger whose Began was dropped, is ignored.
			if (touches[i].id == id) 
			{
				touches[i].state = TouchState.Touch;
				touches[i].previosPosition = touches[i].position;
				touches[i].position = FindCoords(position);
				break;
			}
		}
	}
	
	private void EndTouch(int id, Vector2 position)
	{
		for (int i = 0; i < Control.touchCount; i ++) 
		{
			if (touches[i].id == id) 
			{
				touches[i].state = TouchState.End;
				touches[i].previosPosition = touches[i].position;
				touches[i].position = FindCoords(position);
				break;
			}
		}
	}

	void Start () 
	{
		
	}
	
	void Update () 
	{
		ClearTouches();
		
		
		if (useTouchControl && Input.touchCount > 0) 
		{
			for (int i = 0; i < Input.touchCount; i ++)
			{
				switch(Input.touches[i].phase) 
				{
					case TouchPhase.Began:
						AddTouch(Input.touches[i].fingerId, Input.touches[i].position);
						break;
						
					case TouchPhase.Moved:
					case TouchPhase.Stationary:
						UpdateTouch(Input.touches[i].fingerId, Input.touches[i].position);
						break;
						
					case TouchPhase.Ended:
					case TouchPhase.Canceled:
						EndTouch(Input.touches[i].fingerId, Input.touches[i].position);
						break;
				}
			}
		} 
		else 
		{
			if (Input.GetMouseButtonDown(0))
			{
				AddTouch(0, Input.mousePosition);
			} 
			else if (Input.GetMouseButtonUp(0)) 
			{
				EndTouch(0, Input.mousePosition);
			} 
			else if (Input.GetMouseButton(0)) 
			{
				UpdateTouch(0, Input.mousePosition);
			}
			// LeftControl cycles ctrlState from None to Begin (add) to Touch (one update). On
			// release it goes to End, and one frame later back to None; while the key stays held
			// in Touch, the slot is not updated.
			if (Input.GetKey(KeyCode.LeftControl))
			{
				if (ctrlState == TouchState.Begin)
				{
					ctrlState = TouchState.Touch;
					UpdateTouch(1, screen * 0.5f);
				}
				else if (ctrlState == TouchState.None)
				{
					ctrlState = TouchState.Begin;
					AddTouch(1, screen * 0.5f);
				}
			}
			else
			if (ctrlState == TouchState.Touch)
			{
				ctrlState = TouchState.End;
				EndTouch(1, screen * 0.5f);
			}
			else
			if (ctrlState == TouchState.End)
			{
				ctrlState = TouchState.None;	
			}
		}
		// Runs after all events are applied, so activeTouches reflects this frame's state.
		FindActiveTouches();
	}
}
