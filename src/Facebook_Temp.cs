using UnityEngine;

/// <summary>
/// Shares the best count on Facebook, logging in with publish permission first when not logged in.
/// It sits on the persistent object and is reached through fbTemp.
/// </summary>
public class Facebook_Temp : MonoBehaviour
{
	public static Facebook_Temp fbTemp;

	void Awake ()
	{
		fbTemp = this;
		FacebookAndroid.loginSucceededEvent += loginSucceeded;
	}

	void OnDisable ()
	{
		FacebookAndroid.loginSucceededEvent -= loginSucceeded;
	}

	public void CallFBLogin ()
	{
		if (!gameConfigs.isLoggedinOnFacebook)
		{
			FacebookAndroid.loginWithPublishPermissions(new string[] { "publish_actions" });
		}
		else
		{
			postBest();
		}
	}

	void loginSucceeded ()
	{
		gameConfigs.isLoggedinOnFacebook = true;
		gameConfigs.haspublishpermissions = true;
		postBest();
	}

	void postBest ()
	{
		FacebookAndroid.post("My best run crossed " + PlayerPrefs.GetInt("BCrosObj") + " obstacles!", gameConfigs.completionHandler);
	}
}
