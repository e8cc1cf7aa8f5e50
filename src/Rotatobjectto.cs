/*
 * Startnow turns the object about the local axis named by Axisname to Anglevalue, over
 * Timetofinish seconds after delayvalue. With MoveX set, it also moves the object to x = Xamout
 * using iTween's default time and world space.
 */
using UnityEngine;

public class Rotatobjectto : MonoBehaviour
{
    public float Timetofinish=3;
    public string Axisname="z";
    public float delayvalue;
    public float Xamout;
    public float Anglevalue;
    public bool MoveX;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Startnow()
    {
        Debug.Log("rotate?? ");
        iTween.RotateTo(gameObject, iTween.Hash(Axisname, Anglevalue,
            "time", Timetofinish,
            "delay", delayvalue,
            "easetype", "Linear",
            "islocal", true
        )
        );

        if (MoveX)
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", Xamout));
        }
    }
}
