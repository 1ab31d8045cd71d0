using UnityEngine;

/// <summary>
/// Scrolls a material's texture offset to animate arrows. offset is static, so all instances share
/// one value.
/// </summary>
public class ArrowPanelAnimation : MonoBehaviour
{
    public static bool StartAnimation = false;
    public float AnimationSpeed = 1;
    public bool ToLeft = false, backward = false, front = false;
    public static float offset = 0;
    public int indexValue = 0;
    public float IncValue;
    public bool Is_Enemy = false;

    public static ArrowPanelAnimation myScript = null;
    // Use this for initialization
    void Start()
    {
        myScript = this;
        if (Is_Enemy)
        {
            // Whichever instance starts last decides the shared starting offset.
            offset = 0.3f;
        }
        else
        {
            offset = 0.0f;
        }
        StartAnimation = true;

    }

    // Update is called once per frame
    void Update()
    {

        if (StartAnimation)
        {
            if (offset <= 10.0f)
            {
                // Adds a tenth of frame time, so it grows about 0.1 per second until it wraps at 10.
                offset = (Time.deltaTime / 10.0f) + offset;
            }
            if (front)
            {
                float y = offset;
                if (backward)
                {
                    // Applied as a negative offset, so the arrows scroll backward.
                    y = -offset;
                }
                // Scrolls the material at indexValue vertically and keeps the x of the first
                // material.
                renderer.materials[indexValue].mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, y);
                if (offset >= 10 || offset <= -10)
                {
                    offset = 0.0f;
                }
            }
            else
            {
                float x = offset;
                if (ToLeft)
                {
                    // Applied as a negative offset, so the arrows scroll left.
                    x = -offset;
                }
                renderer.materials[indexValue].mainTextureOffset = new Vector2(x, renderer.material.mainTextureOffset.y);
                // The offset wraps back to 0 past ±10, which keeps it bounded.
                if (offset >= 10 || offset <= -10)
                {
                    offset = 0.0f;
                }
            }
        }

    }
}
