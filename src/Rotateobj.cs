using UnityEngine;

/// <summary>
/// Spins continuously when Isrotate is set; otherwise swings between +Value and -Value on the
/// chosen local axis.
/// </summary>
public class Rotateobj : MonoBehaviour
{
    public bool Isrotate;
    public string Loopis="**********Loopalways**********";
    public string Axisname="Z";
    public float  Timetofinish;
    public float Value;
    public string Loopis2 = "***********Rotatealwyas******";
    // Start is called before the first frame update
    void Start()
    {
        if (Isrotate)
        {
            // Axisname is used as the iTween key, so it must be "x", "y" or "z"; Value is in turns
            // (1 is a full turn) and each cycle starts again from the first angle.
            iTween.RotateBy(gameObject,iTween.Hash
            (
                Axisname, Value,
                "time", Timetofinish,
                "easetype","Linear",
                "islocal", true,
                "loopType" , iTween.LoopType.loop
            ));
        }
        else
        {
            Rotate1();
        }
    }

    /// <summary>
    /// Rotate1 and Rotate2 schedule each other, so once started the swing never stops until the
    /// object is disabled or destroyed.
    /// </summary>
    void Rotate1()
    {
        iTween.RotateTo(gameObject, iTween.Hash
            (
                Axisname, Value,
                "time", Timetofinish,
                "easetype" , "Linear",
                "islocal", true,
                "loopType", iTween.LoopType.pingPong
            ));

        // The extra 0.25 s lets the tween finish before the opposite one starts; e.g. Timetofinish
        // 2 gives a 2.25 s gap.
        Invoke("Rotate2", Timetofinish + 0.25f);
    }

    void Rotate2()
    {
        iTween.RotateTo(gameObject, iTween.Hash
            (
                Axisname, -Value,
                "time", Timetofinish,
                "easetype", "Linear",
                "islocal", true,
                "loopType", iTween.LoopType.pingPong
            ));
        Invoke("Rotate1", Timetofinish + 0.25f);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
