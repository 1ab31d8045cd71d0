/*
 * Lets the player drag the camera a short way around its starting position. Start clears the
 * "GamePause" pref and runs the in-game page actions through gameConfigs.mee. While the pause pref
 * is not "true", Update moves the camera each frame that the mouse is held.
 */
using UnityEngine;

public class camdrag : MonoBehaviour{
	
	public float dragSpeed = 1f;
	private Vector3 dragOrigin;
	private Vector2 pos1,pos2,distance;
	
	void Start()
	{
		PlayerPrefs.SetString ("GamePause", "false");

		Input.multiTouchEnabled = false;
		Debug.Log ("--camdrag start ----");
		pos1 = this.transform.position;
		gameConfigs.mee.runActions (LoadXML.INGAME_page, 1);
		PlayerPrefs.GetInt("CrosObj",0);
		PlayerPrefs.GetInt("total_obs_crossed",0);
	}
	void Update()
	{	if((PlayerPrefs.GetString ("GamePause") != "true"))
		{
			pos2 = this.transform.position;
			distance = pos2-pos1;
			
			if (Input.GetMouseButtonDown(0))
			{
				dragOrigin = Input.mousePosition;
				return;
			}
		
			if (!Input.GetMouseButton(0)) return;
		
			// The offset is measured from the press point, not the last frame, so holding the
			// mouse still keeps the camera moving each frame.
			Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
			Vector3 move = new Vector3(pos.x * dragSpeed, pos.y * dragSpeed, 0);
		
			transform.Translate(move, Space.World);
			
			var xpos =  transform.position.x;
			// Example: starting at x = 2, the camera stays between 1.9 and 2.1 however far the
			// mouse is dragged.
			xpos = Mathf.Clamp(xpos, pos1.x-0.1f, pos1.x+0.1f);
			var ypos =  transform.position.y;
			ypos = Mathf.Clamp(ypos, pos1.y-0.1f, pos1.y+0.1f);
			transform.position = new Vector3(xpos,ypos,transform.position.z);
		}
	}
	
}
