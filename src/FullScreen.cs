using UnityEngine;

public class FullScreen : MonoBehaviour
{
    public GUITexture Image;

    private void Start()
    {
        // The image is sized to the current screen, so it does not follow later resolution
        // changes.
        Image.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
