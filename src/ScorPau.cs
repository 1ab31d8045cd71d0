/*
 * Handles the pause button: a left click on the "paus" texture pauses the game and shows the pause
 * page, which Start hides at load.
 */
using UnityEngine;

public class ScorPau : MonoBehaviour {
	
	
	private GameObject pausepage;
	private GUITexture paus;		// TO PAU THE GAME
	private GUITexture dist;
	private GUITexture Bdist;
	
	private bool paused=false;
	
	
	void Start () {
		
		pausepage=GameObject.Find("pausepage").gameObject;
		pausepage.transform.gameObject.SetActive(false);
		
		paus=GUIUtils.FindAndFit("paus");
	}
	
	void Update () {
		
		
		if(Input.GetMouseButtonDown(0)){
			MovementControl(Input.mousePosition);
		}
		
	}
	void OnGUI () {
		
		
		
		
	}
	
	void MovementControl(Vector2 position)
	{
		if (paus.GetScreenRect().Contains(position)){
			
			
			// Writes the flag that ObsticlesController checks, then zeroes the time scale and the
			// global audio volume.
			PlayerPrefs.SetString("GamePause","true");
			Time.timeScale=0.0f;
			AudioListener.volume=0.0f;
			AudioSource.PlayClipAtPoint(Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position, 1.0F);
			
			
			pausepage.transform.gameObject.SetActive(true);
		}
		
	}
	
}
