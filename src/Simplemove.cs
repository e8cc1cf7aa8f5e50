/*
 * Startnow moves the object along the axis named by Axisname to Valuetomove in local coordinates,
 * over timetofinish seconds after delayvalue.
 */
using UnityEngine;

public class Simplemove : MonoBehaviour
{
    public string Axisname = "x";
    public float Valuetomove;
    public float timetofinish = 1;
    public float delayvalue;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Startnow()
    {
        iTween.MoveTo(gameObject, iTween.Hash
        (
            Axisname, Valuetomove,
            "time",timetofinish,
            "delay",delayvalue,
            "islocal", true
        )
        );
    }
}
