/*
 * Records game names not yet seen in PlayerPrefs and, on click, moves them into the seen list
 * before showing more games.
 */
using UnityEngine;

public class moregamesBtn : MonoBehaviour 
{
	private GameObject count;
	private GUIText countext;

	private GUITexture notification;
	
	void Start ()
	{
		string oldgs = PlayerPrefs.GetString ("oldgames");
		string newgs = PlayerPrefs.GetString ("newgamename");
		// Substring check: a name contained in any stored name counts as already present.
		if (oldgs.IndexOf (LoadXML.newgamename) < 0 && newgs.IndexOf (LoadXML.newgamename) < 0)
		{

						PlayerPrefs.SetString ("newgamename", newgs + "_" + LoadXML.newgamename);
		} else {
				}

		count = GameObject.Find ("countTxt");

	}
	
	void OnMouseDown () 
	{
			Debug.Log ("---- moregames display -----");
			PlayerPrefs.SetString ("oldgames", PlayerPrefs.GetString ("oldgames") + "_" + PlayerPrefs.GetString ("newgamename"));  
			PlayerPrefs.SetString ("newgamename", "newgms");  
			gameConfigs.moreGames ();
	}
	
}
