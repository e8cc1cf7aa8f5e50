/*
 * Acts as a pause popup. Enabling it freezes time, hides the controls camera and registers its
 * name with BackNavController; each close path shows the controls again and sets time scale back
 * to 1. Awake stores the instance in obj and hides the object, so the popup starts closed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ingameexit : MonoBehaviour
{
    public static Ingameexit obj;
    /// <summary>
    /// Found once by its clone name and then cached; it stays null if no such object exists.
    /// </summary>
    GameObject Uicontrolobj;

    void Awake()
    {
        obj = this;
        gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Closeexitpopup()
    {
        if (Uicontrolobj)
        {
            Uicontrolobj.SetActive(true);
        }

        gameObject.SetActive(false);
        

        Time.timeScale = 1;
    }

    void OnEnable()
    {
        if (Uicontrolobj == null)
        {
            if (GameObject.Find("UICamera(Controls)(Clone)"))
            {
                Uicontrolobj = GameObject.Find("UICamera(Controls)(Clone)");
            }
        }
        if (Uicontrolobj)
        {
            Uicontrolobj.SetActive(false);
        }
        UpdatePageStatus();
        gameObject.SetActive(true);

        Time.timeScale = 0;
    }

    public void GotoMenu()
    {
        // Closing the popup first re-shows the controls, so they are hidden again before the menu
        // loads.
        Closeexitpopup();
        if (Uicontrolobj)
        {
            Uicontrolobj.SetActive(false);
        }
        Time.timeScale = 1;

        GameController.totalFails = 0;
        SceneManager.LoadScene("MainMenu");
    }

    public void backClose()
    {
        Closeexitpopup();
    }

    /// <summary>
    /// Differs from Closeexitpopup only in the final BackNavigationCheck call.
    /// </summary>
    public void Closeexitpopupbtn()
    {
        if (Uicontrolobj)
        {
            Uicontrolobj.SetActive(true);
        }

        gameObject.SetActive(false);
        
        Time.timeScale = 1;
        BackNavController.BackNavigationCheck();
    }

    public void UpdatePageStatus()
    {
        Debug.Log("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
        // The handler is taken off first, so opening the popup again does not add it twice.
        BackNavController.backfunctionEvent -= checkBack;
        BackNavController.backfunctionEvent += checkBack;
        // Contains is a substring test, so a name that is part of one already listed is not
        // appended again.
        if (!BackNavController.pageNavigationStr.Contains(name))
        {
            BackNavController.pageNavigationStr = BackNavController.pageNavigationStr + "_" + name;

            BackNavController.Instance.Checklist(gameObject);
            Debug.Log(" add this Name " + name);
        }
        Debug.Log("-- After Updating Status " + BackNavController.pageNavigationStr);
    }

    void checkBack()
    {
    }
}
