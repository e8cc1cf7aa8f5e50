/*
 * Scrolls one material's main texture along a single axis every frame. The offset comes straight
 * from elapsed game time times AnimationSpeed, so the scroll position depends only on the time,
 * not on the frame rate. The front flag picks the vertical axis; otherwise the horizontal one is
 * used. On those axes, backward or ToLeft reverses the direction.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour {
    public bool ToLeft;
    public bool backward;
    public bool front;

    public float offset;
    /// <summary>
    /// Selects which entry of the renderer's materials array is scrolled; it must be a valid index
    /// or the lookup throws.
    /// </summary>
    public int indexValue;
    public bool StartAnimation = true;
    public float AnimationSpeed = 1f;

    void Update()
    {
        // With AnimationSpeed 2 at 3 seconds the offset is 6, or -6 once it is negated.
        offset = Time.time * AnimationSpeed;

        if (front)
        {
            if (backward == true)
            {
                offset *= -1;
            }

            // Only the y component is replaced; the material's current x offset is kept.
            GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(GetComponent<Renderer>().materials[indexValue].mainTextureOffset.x, offset);

            if (offset >= 10 || offset <= -10)
            {
                offset = 0;
            }
        }
        else
        {

            if (ToLeft == true)
            {
                offset *= -1;
            }

            GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().materials[indexValue].mainTextureOffset.y);

            if (offset >= 10 || offset <= -10)
            {
                offset = 0;
            }
        }
       
    }
}
