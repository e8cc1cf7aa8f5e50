using UnityEngine;

/// <summary>
/// Scales layout values made for a 16:9 screen by the current screen's aspect over 16:9.
/// </summary>
public static class UIResolutionSet
{
	public static float newPosX(float x)
	{
		return x * Screen.width / Screen.height * 9f / 16f;
	}

	public static float newScaleValue(float scale)
	{
		return scale * Screen.width / Screen.height * 9f / 16f;
	}
}
