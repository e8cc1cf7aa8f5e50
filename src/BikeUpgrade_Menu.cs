/// <summary>
/// The garage preview: shows the gear being looked at, before it is chosen.
/// </summary>
public class BikeUpgrade_Menu : BikeUpgrade
{
	public int current_bikeMenu = 1, current_jacketMenu = 1, current_helmetMenu = 1, current_pantMenu = 1;

	public void UpdateBike()
	{
		ShowGear(current_bikeMenu, current_jacketMenu, current_helmetMenu, current_pantMenu);
	}
}
