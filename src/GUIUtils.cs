/*
 * Finds a named GUI texture and resizes its pixel inset in proportion to screen width, keeping its
 * width-to-height ratio, against a 720 by 1280 reference page. The four helpers must run in the
 * order FindAndFit calls them, because each one reads the static result of the one before.
 */
using UnityEngine;

public class GUIUtils : MonoBehaviour
{
    private static float zval;
    private static float xval;
    private static float xdashval;
    private static float ydashval;

    public static float buttonwidth;

    public static float buttonheight;

    public static float pageres;

    public static float minscreen;

    private static void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth/buttonheight;
    }

    private static void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = (buttonwidth*minscreen)/pageres;
    }

    private static void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen/xdashval;
    }

    private static void zfun()
    {
        zval = xval*ydashval;
    }

    public static GUITexture FindAndFit(string buttonName)
    {
        float GUIPageWidth = 720;
        float GUIPageHeight = 1280;
        // The named object must exist and be active, because GameObject.Find returns null
        // otherwise.
        GUITexture newbutton = GameObject.Find(buttonName).guiTexture;

        float buttonWidth = newbutton.gameObject.guiTexture.pixelInset.width;
        float buttonHeight = newbutton.gameObject.guiTexture.pixelInset.height;

        xfun(buttonWidth, buttonHeight);
        xdashfun(buttonWidth, GUIPageWidth, GUIPageHeight);
        ydashfun(GUIPageHeight, xdashval);
        zfun();

        // This works out to width Screen.width*w/720 and height Screen.width*h/720. For example, a
        // 180×90 inset on a 1080-wide screen becomes 270×135, with its origin reset to 0,0.
        newbutton.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
        return newbutton;
    }
}
