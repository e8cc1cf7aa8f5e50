/*
 * In Start, the world x position is remapped through UIResolutionSet.newPosX and the local scale
 * through newScaleValue. Only x is scaled when ShouldScale is set; otherwise x and y are scaled
 * when scalexy is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class adjustToScreen : MonoBehaviour
{
    public bool ShouldScale;
    public bool scalexy;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        transform.position = new Vector3(UIResolutionSet.newPosX(transform.position.x), transform.position.y, transform.position.z);

        // ShouldScale wins when both flags are set, so y is then left unscaled.
        if (ShouldScale)
        {
            
            Vector3 newScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            transform.localScale = newScale;
        }
        else if (scalexy)
        {
            
            Vector3 newScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), UIResolutionSet.newScaleValue(transform.localScale.y), transform.localScale.z);
            
            transform.localScale = newScale;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
