using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// The first scene: reads the ad config XML from the game's server into the statics below, fetches
/// the promo image it names, then loads the splash scene. A failed download keeps the defaults.
/// </summary>
public class LoadXML : MonoBehaviour
{
	public string url = "https://cdn.example/htmlfiles/adconfig.xml";
	public string nextLevel = "splash";

	public static bool ForMobile;
	public static string exitGame = "";
	public static string moregameLinkNormal = "";
	public static string moregamelinkExit = "";
	public static string imgLinkTo = "";
	public static string newgamename = "";
	public static string ADMOB_ID = "";
	public static string CHARTBOOST_ID = "";
	public static string CHARTBOOST_ID2 = "";
	public static float AdmobTimer = 60;
	public static int AdmobMaxReq = 3;
	public static Texture2D promoImage;

	public static string MENU_page = "menu";
	public static string INGAME_page = "ingame";
	public static string LEVELCOMPLETE_page = "levelcomplete";
	public static string LEVELFAIL_page = "levelfail";

	public static string ACTION_Admob = "admob";
	public static string ACTION_Chart = "chartboost";
	public static string ACTION_Rate = "rate";
	public static string ACTION_Promo = "promo";

	public static List<string> MENUfs = new List<string>();
	public static List<string> INGAMEfs = new List<string>();
	public static List<string> LEVELCOMPLETEfs = new List<string>();
	public static List<string> LEVELFAILfs = new List<string>();

	private string promoLink = "";

	void Start ()
	{
		// Only Android counts as mobile. WebViewTest sets up its web views only when this is true.
		ForMobile = Application.platform == RuntimePlatform.Android;
		StartCoroutine(loadConfig());
	}

	IEnumerator loadConfig ()
	{
		// Cleared first, so a later run with no promo image, or a failed one, does not keep the
		// previous image.
		promoImage = null;
		WWW www = new WWW(url);
		yield return www;

		if (www.error == null)
		{
			readConfig(www.text);
		}
		else
		{
			Debug.Log("ad config not loaded, keeping the defaults: " + www.error);
		}

		// promoLink is an instance field set only by readConfig, so after a failed config download
		// no image is fetched.
		if (promoLink.Length > 0)
		{
			WWW img = new WWW(promoLink);
			yield return img;
			if (img.error == null)
			{
				promoImage = img.texture;
			}
		}
		// The next level loads whether or not either download succeeded.
		Application.LoadLevel(nextLevel);
	}

	void readConfig (string xml)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xml);
		XmlElement root = doc.DocumentElement;

		exitGame = read(root, "exitGame", exitGame);
		moregameLinkNormal = read(root, "moregameLinkNormal", moregameLinkNormal);
		moregamelinkExit = read(root, "moregamelinkExit", moregamelinkExit);
		imgLinkTo = read(root, "imgLinkTo", imgLinkTo);
		promoLink = read(root, "promoImage", "");
		newgamename = read(root, "newgamename", newgamename);
		ADMOB_ID = read(root, "ADMOB_ID", ADMOB_ID);
		CHARTBOOST_ID = read(root, "CHARTBOOST_ID", CHARTBOOST_ID);
		CHARTBOOST_ID2 = read(root, "CHARTBOOST_ID2", CHARTBOOST_ID2);
		// The default is the current value, written in the invariant culture, so a missing element
		// keeps it. Parsing in the same culture reads "60.5" the same on any locale.
		AdmobTimer = float.Parse(read(root, "AdmobTimer", AdmobTimer.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		AdmobMaxReq = int.Parse(read(root, "AdmobMaxReq", AdmobMaxReq.ToString()));

		foreach (XmlElement page in root.SelectNodes("page"))
		{
			List<string> actions = new List<string>();
			// "admob, rate,,promo" gives admob, rate and promo: empty entries are dropped and
			// spaces trimmed.
			foreach (string action in page.InnerText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				actions.Add(action.Trim());
			}

			string name = page.GetAttribute("name");
			// A page with any other name is ignored. A repeated name keeps the last list, and a
			// page left out keeps its previous list.
			if (name == MENU_page) MENUfs = actions;
			else if (name == INGAME_page) INGAMEfs = actions;
			else if (name == LEVELCOMPLETE_page) LEVELCOMPLETEfs = actions;
			else if (name == LEVELFAIL_page) LEVELFAILfs = actions;
		}
	}

	static string read (XmlElement root, string name, string otherwise)
	{
		XmlNode node = root.SelectSingleNode(name);
		// Only a direct child of the root matches. An element that is present but empty gives "",
		// not the default.
		return node == null ? otherwise : node.InnerText.Trim();
	}
}
