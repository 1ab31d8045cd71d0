using UnityEngine;

/// <summary>
/// Promo splash shown before the menu. Without a promo image, it moves to the menu once the ad is
/// ready or after four seconds.
/// </summary>
public class ImageLoaderDaldalor : MonoBehaviour
{
    public static bool needChartBoost = true;
    private GameObject menuImg;
    public string menuLevelName = "Menu2";
    public bool isPortraitGame;
    public string gamePackageName = "com.daldalor.trapimpossiblegame";
    public GUIStyle closeBtn;
    private int countLoad;

    // The close button sits 110 px from the right edge and 10 px from the top, in GUI coordinates
    // with a top-left origin.
    private Rect closeRect { get { return new Rect(Screen.width - 110, 10, 50, 50); } }

    private void showPromo()
    {
        if (LoadXML.promoImage != null)
        {
            menuImg = new GameObject();
            menuImg.AddComponent("GUITexture");
            // Zero scale is needed because GUITexture then takes its size only from pixelInset.
            menuImg.transform.localScale = Vector3.zero;
            menuImg.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
            // z = 11 sets its draw order against other GUI elements.
            menuImg.transform.position = new Vector3(0f, 0f, 11f);
            menuImg.guiTexture.texture = LoadXML.promoImage;
        }
        else
        {
            Debug.Log("show image is off-- connecting to mainmenu");
            if (gameConfigs.AdmobReady)
            {
                Application.LoadLevel(menuLevelName);
            }
        }
    }

    private void Start()
    {
        showPromo();
    }

    private void OnGUI()
    {
        if (menuImg != null)
        {
            if (GUI.Button(closeRect, "", closeBtn))
            {
                Destroy(menuImg);
                enabled = false;
                Application.LoadLevel(menuLevelName);
                Analytics.gua.sendEventHit("pages", "MenuAdClosed");
            }
        }
    }

    private void Update()
    {
        if (gameConfigs.AdmobReady)
        {
            if (LoadXML.promoImage == null)
            {
                print("prirovex admob is ready now.. loading menu...");
                Application.LoadLevel(menuLevelName);
                gameConfigs.AdmobReady = false;
            }
        }
        else if (countLoad == 0 && LoadXML.promoImage == null)
        {
            Invoke("LoadMenu", 4f);
            countLoad = 1;
        }
        if (Input.GetMouseButtonUp(0))
        {
            MovementControl(Input.mousePosition);
        }
    }

    private void LoadMenu()
    {
        // Checks again, because the ad may have become ready or an image may have appeared during
        // the delay; an image that appeared is shown with its close button.
        if (!gameConfigs.AdmobReady && LoadXML.promoImage == null)
        {
            Application.LoadLevel(menuLevelName);
            gameConfigs.AdmobReady = false;
        }
        else if (LoadXML.promoImage != null)
        {
            showPromo();
        }
    }


    /// <summary>
    /// A tap on the promo image opens its link. It runs on mouse up, before OnGUI, so a tap on the
    /// close button (its GUI rect, with a top-left origin) is left to OnGUI.
    /// </summary>
    private void MovementControl(Vector2 position)
    {
        if (menuImg && menuImg.guiTexture)
        {
            if (menuImg.guiTexture.GetScreenRect().Contains(position)
                && !closeRect.Contains(new Vector2(position.x, Screen.height - position.y)))
            {
                Analytics.gua.sendEventHit("pages", "MenuAdClick");
                Application.OpenURL(LoadXML.imgLinkTo);
            }
        }
    }
}
