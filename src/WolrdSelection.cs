/*
 * World-selection page reached through the static obj, hidden in Start. Open shows it and
 * registers its back handler. It also appends its name to BackNavController's page trail once, and
 * backClose returns to the main menu.
 */
using UnityEngine;

public class WolrdSelection : MonoBehaviour {

	public Menu_BikeMaster ReffMenu;

	public static WolrdSelection obj;
	void Awake(){
		obj = this;
	}

	void Start () {
		gameObject.SetActive(false);
	}
	public void Open(){
		gameObject.SetActive(true);
		UpdatePageStatus();	
	}
	public void Close(){
		gameObject.SetActive(false);
	}
	public void backClose(){
		Close();
		BS_Menu.Obj.ShowMenu();
		ReffMenu.Open(0);
	}

	public void UpdatePageStatus(){

		// Removing the handler before adding it keeps checkBack subscribed only once, however
		// often the page opens.
		BackNavController.backfunctionEvent -= checkBack;
		BackNavController.backfunctionEvent += checkBack;
		if(!BackNavController.pageNavigationStr.Contains(name))
		{
			// Appends the name with a leading underscore, for example a page called World adds
			// _World.
			BackNavController.pageNavigationStr+="_"+name;
			BackNavController.Instance.Checklist(this.gameObject);
		}
	}

	
	void checkBack(){
		if(gameObject.activeSelf){
		}
	}
}
