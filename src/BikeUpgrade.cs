using UnityEngine;

/// <summary>
/// The chosen gear in the game: shows the chosen bike and dresses the rider. Items count from 1.
/// </summary>
public class BikeUpgrade : MonoBehaviour
{
	public static int current_bike = 1, current_jacket = 1, current_helmet = 1, current_pant = 1;

	public GameObject[] bikes;
	public Texture[] helmetTextures, jacketTextures, pantTextures;
	public RBike_Upgrade riderRef;

	void Start()
	{
		ShowGear(current_bike, current_jacket, current_helmet, current_pant);
	}

	protected void ShowGear(int bike, int jacket, int helmet, int pant)
	{
		for (int i = 0; i < bikes.Length; i++)
			bikes[i].SetActive(i == bike - 1);
		riderRef.SetHelmetTexture(helmetTextures[helmet - 1]);
		riderRef.SetCharJacketTexture(jacketTextures[jacket - 1]);
		riderRef.SetCharPantTexture(pantTextures[pant - 1]);
	}
}
