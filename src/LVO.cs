/// <summary>
/// A user level entry: its code, its author and how often it was played.
/// </summary>
[System.Serializable]
public class LVO
{
	public string levelname, uname;
	public int played;
}
