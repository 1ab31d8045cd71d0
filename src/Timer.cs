using UnityEngine;

public class Timer : MonoBehaviour {
	public static Timer myScript;
	
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds; // Not being used
	private int displaySeconds;
	private int displayMinutes;
	private int countDownSeconds;
	private string text;
	public static int TimeinMin;
	public static int TimeinSec;
	public GUIText MyTime;
	public Font myFont;
	private GUIStyle myStyle = new GUIStyle();
	public GUIText bestText;
	
	// Use this for initialization
	void Start () {
        // Set in Start, so other scripts read null before this runs; with several instances, the
        // last to start wins.
        myScript = this;
		
	}

    public float guiTime;

	// Update is called once per frame
	void Update () {
	}
}
