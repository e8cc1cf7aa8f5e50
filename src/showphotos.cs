/*
 * ShowImage decodes the first captured PNG and shows it in Image[0] as a sprite cut from the
 * texture's lower-left corner, half the screen in size, then clears the captures. The previous
 * texture and sprite are destroyed first, so repeated calls don't pile them up.
 */
using UnityEngine;
using UnityEngine.UI;

public class showphotos : MonoBehaviour
{

    Sprite Spr1, Spr2, Spr3;
    Texture2D[] Textures = new Texture2D[10];
    public Image[] Image = new Image[10];
    // Use this for initialization
    void Start()
    {

    }

    public void ShowImage()
    {
        if (Textures[0])
        {
            Destroy(Textures[0]);
        }
        if (Spr1)
        {
            Destroy(Spr1);
        }
        Textures[0] = new Texture2D(Screen.width, Screen.height);
        Textures[0].LoadImage(capture.Photosarray[0]);
        Spr1 = Sprite.Create(Textures[0], new Rect(0, 0, Screen.width / 2, Screen.height / 2), new Vector2(0f, 0f));

        Image[0].overrideSprite = Spr1;

        capture.Mee.Resetcapture();
    }
}
