using UnityEngine;

public delegate void Action();

public class ButtonCollider : MonoBehaviour 
{
	public delegate void Action(); 
	public Vector3 size = Vector3.one;
	private const float SCREEN_RAY_LENGTH= 20f;
	private ButtonCollider.Action action;
	private BoxCollider buttonCollider;
	private int touchId = -1;
	
	public void AddReceiver(ButtonCollider.Action newAction)
	{
		action = newAction;
	}
	
	public static ButtonCollider AddToObject(GameObject buttonObject, Vector3 size, ButtonCollider.Action action = null)// add the button script to a given object, returns the ButtonScript
	{
		ButtonCollider result = buttonObject.AddComponent<ButtonCollider>();
		result.size = size;
		result.action = action;
		
		return result;
	}

	public static ButtonCollider AddToObject(GameObject buttonObject, float size = 1.0f, ButtonCollider.Action action = null)// add the button script to a given object, returns the ButtonScript
	{
		return AddToObject(buttonObject, Vector3.one * size, action);
	}


	void Start () 
	{
		buttonCollider = GetComponent<BoxCollider>();
		
		if (buttonCollider == null) {
			buttonCollider = gameObject.AddComponent<BoxCollider>(); // add a box collider if we don't have one, so we can get raycasts
		}

		// Also overwrites an existing BoxCollider's size; AddToObject sets size before Start runs.
		buttonCollider.size = size;
	}
	
	void Update () 
	{
		// A touch fires only if it began on the button and ends on it with the same finger; the
		// breaks stop at the first matching touch each frame.
		for (int i = 0; i < Input.touches.Length; i ++ ) 
		{
			RaycastHit hit;
			
			if (Input.touches[i].phase == TouchPhase.Began &&
			    buttonCollider.Raycast(MainCamera.mainCamera.ScreenPointToRay(Input.touches[i].position), out hit, SCREEN_RAY_LENGTH)) 
			{
				touchId = Input.touches[i].fingerId;
				break;
			}
			else if (Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled) 
			{
				RaycastHit hit2; // ray when we lifted our finger
				
				if (buttonCollider.Raycast(MainCamera.mainCamera.ScreenPointToRay(Input.touches[i].position), out hit2, SCREEN_RAY_LENGTH)) 
				{
					if (touchId == Input.touches[i].fingerId && action != null) {
						action(); // execute callback
					}
					
					touchId = -1;
					break;
				}
				// A release elsewhere by the finger that pressed the button ends that press too.
				if (touchId == Input.touches[i].fingerId) {
					touchId = -1;
				}
			}
		}
		
		RaycastHit hit3; // ray for mouse
		
		// The mouse fires on any release over the button, wherever the press began.
		if (Input.GetMouseButtonUp(0) && 
		    buttonCollider.Raycast(MainCamera.mainCamera.ScreenPointToRay(Input.mousePosition), out hit3, SCREEN_RAY_LENGTH)) 
		{
			if (action != null)
				action(); // execute callback
		}
	}
}
