/*
 * Shows a store page by activating it, sliding the back button and store contents in from the left
 * with staggered easing, and hides it by deactivating it.
 */
using UnityEngine;

public class storePageNew : MonoBehaviour
{

    public static storePageNew obj;
    public GameObject backbtn, storeobjs;
    void Awake()
    {
        obj = this;
    }
    void Start()
    {

    }

    public void openPage()
    {
        gameObject.SetActive(true);
        animpage();

    }
    public void closePage()
    {
        gameObject.SetActive(false);
    }
    void animpage()
    {
        // The store contents start 200 units further left and 0.2 s later than the back button.
        iTween.MoveFrom(backbtn, iTween.Hash("x", -1500, "time", 0.4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom(storeobjs, iTween.Hash("x", -1700, "time", 0.4f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
    }

    public void onClickBackbtn()
    {
        closePage();
    }
}
