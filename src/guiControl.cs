/*
 * Static helpers that turn a button's inset size into two divisors, ydashval and zval; callers
 * divide Screen.width by these to get a scaled width and height. buttoncalculations runs the steps
 * in the required order. The results are shared statics, so they hold only the most recent call's
 * values.
 */
using UnityEngine;

public class guiControl : MonoBehaviour
{
    public static float zval;
    public static float xval;
    public static float xdashval;
    public static float ydashval;

    public static float buttonwidth;

    public static float buttonheight;

    public static float pageres;

    public static float minscreen;

    public static void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth/buttonheight;
    }

    public static void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = (buttonwidth*minscreen)/pageres;
    }

    public static void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen/xdashval;
    }

    public static void zfun()
    {
        zval = xval*ydashval;
    }

    /// <summary>
    /// With pageres 1280 and minscreen 480, as pausePage passes, ydashval = 1280/w and zval =
    /// 1280/h. So a 64-wide inset becomes Screen.width/20 wide.
    /// </summary>
    public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
