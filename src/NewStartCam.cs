using UnityEngine;
using GALVELIO.MotoBike;
public class NewStartCam : MonoBehaviour
{
    public SmoothFollowCs _MainCamm;

    public GameObject aa;

    // Use this for initialization
    void Start()
    {
        // The start camera's fly-in begins after 0.2 s.
        Invoke("StartFlyIn", 0.2f);
    }
    void StartFlyIn()
    {
        GameController.Instance._startCam = GameObject.Find("CamStartRef");


        transform.position = GameController.Instance._startCam.transform.position;
        transform.rotation = GameController.Instance._startCam.transform.rotation;

        iTween.MoveTo(gameObject, iTween.Hash("position", GameController.Instance._startCam.transform.GetChild(0).position, "time", 30, "delay", .1f));

        // Controls return after 4 s while the 30 s camera move is still running.
        Invoke("ShowControls", 4.0f);

        // Hidden after scheduling ShowControls, so both calls take effect.
        RBike.obj.UiControls.SetActive(false);

    }

    void ShowControls()
    {
        RBike.obj.UiControls.SetActive(true);
    }
}
