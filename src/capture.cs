/*
 * Grabs part of the screen as PNG bytes into the static Photosarray for other scripts to read,
 * filling slots 0 and 1 in turn. Later captures do nothing until Resetcapture clears all slots and
 * the count. Mee is set in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class capture : MonoBehaviour
{

    public Texture2D[] tex = new Texture2D[10];
    string Path1;
    static int Count = 0;
    public static byte[][] Photosarray = new byte[10][];
    public GUITexture[] Photo;
    public static capture Mee;
    // Use this for initialization
    void Start()
    {
        Mee = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Capturedata1(bool Snap = false)
    {
        // Each capture takes the next slot, up to two until Resetcapture.
        if (Count < 2)
        {
            print("Count" + Count);
            if (tex[Count])
            {
                Destroy(tex[Count]);
            }
            tex[Count] = new Texture2D(Mathf.CeilToInt(Screen.width / 1.75f), Mathf.CeilToInt(Screen.height), TextureFormat.RGB24, false);
            // ReadPixels needs the finished frame, so the read waits for the end of the frame.
            yield return new WaitForEndOfFrame();
            // The region starts a quarter of the way across the screen. On a 1920×1080 screen, x
            // is 480, the width about 1097 and the height about 1029, read into a 1098×1080
            // texture whose top rows stay unwritten.
            tex[Count].ReadPixels(new Rect(Screen.width / 4, 0, Screen.width / 1.75f, Screen.height / 1.05f), 0, 0);
            tex[Count].Apply();
            Photosarray[Count] = tex[Count].EncodeToPNG();
            Count++;
        }
        Debug.Log("Capturedata1>>>>>>>>>>>>>>>>>>>>>>>");

    }

    public void CapaturePic()
    {
        Debug.Log("capture pic>>>>>>>>");
        StartCoroutine(Capturedata1(true));
    }

    public void Resetcapture()
    {
        for (int i = 0; i < Photosarray.Length; i++)
        {
            Photosarray[i] = null;
        }
        Count = 0;
    }
}
