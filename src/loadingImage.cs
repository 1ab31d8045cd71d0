/*
 * Sizes the Loading texture and, once the level named in the static levelName has fully streamed,
 * loads that level after a one-second wait. levelName must be set before this component updates.
 */
using System.Collections;
using UnityEngine;

public class loadingImage : MonoBehaviour
{
    public GUITexture Loading;

    public static string levelName = string.Empty;
    private readonly float GUIPageWidth = 800;
    private readonly float GUIPageHeight = 1280;
    private float min;

    // Use this for initialization
    private void Start()
    {
        GuiTextureSizer(Loading, GUIPageWidth, GUIPageHeight);
    }

    // Update is called once per frame
    private void Update()
    {
        float progress = Application.GetStreamProgressForLevel(levelName);
        if (min <= progress)
        {
            min++;
        }

        // GetStreamProgressForLevel returns 1 once the level's data is fully available.
        if (Application.GetStreamProgressForLevel(levelName) == 1)
        {
            StartCoroutine(wait());
        }
    }

    private void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
    {
        // Scales each side by its ratio to the 800×1280 reference. Start passes exactly those
        // sizes, so the inset covers the whole screen.
        GUITextureName.pixelInset = new Rect(0, 0, Screen.width*(GUITextureWidth/GUIPageWidth),
                                             Screen.height*(GUITextureHeight/GUIPageHeight));
    }

    private IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(levelName);
    }
}
