/*
 * Counts the frames in each window of about one second and draws the last count at the top left. A
 * second instance destroys its own component in Awake.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{   
	private static FPS instance;
	private float timeA;
    private int fps;
    private int lastFPS;

	public GUIStyle textStyle;
	
	void Awake () 
	{
		if (instance != null) 
		{
			Destroy(this);
		}  
		else 
		{
			instance = this;
		}
	}

	void Start () 
	{
		timeA = Time.time;	
		textStyle.fontSize = 40;


		DontDestroyOnLoad(this);
	}

	void Update ()
	{
    	if (Time.time - timeA <= 1)
		{
			fps ++;
		} 
		else
		{
			lastFPS = fps + 1;
	    	timeA = Time.time;
			fps = 0;
		}
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 50, 50), lastFPS.ToString(), textStyle);
	}
}
