/*
 * Holds the PlayerPrefs key names used across the game, plus static wrappers that read and write
 * ints, strings and int arrays under them; the arrays go through PlayerPrefsX. Nothing is stored
 * in the component itself, so the members work without an instance.
 */
using UnityEngine;

public class PlayerPrefManager : MonoBehaviour
{
    /// <summary>
    /// World 2 progress is kept under levels_Wb_Unlocked instead of this key.
    /// </summary>
    public static string levelsUnlocked = "levelsUnlocked_BM";
    public static string levels_Wa_Unlocked = "levelsUnlocked_WA";
    public static string levels_Wb_Unlocked = "levelsUnlocked_WB";
    public static string bikesUnlocked = "bikesUnlocked_BM";
    public static string shirtsUnlocked = "shirtsUnlocked_BM";
    public static string pantsUnlocked = "pantsUnlocked_BM";
    public static string helmetsUnlocked = "helmetsUnlocked_BM";
    public static string totalPacksUnlocked = "totalPacksUnlocked_BM";
    public static string totalCoinsHave = "totalCoins_BM";
    public static string musicKEY = "musicKey_BM";
    public static string soundsKey = "soundsKey_BM";
    public static string authenticationAsked = "authenticationAsked";
    public static string rated = "rated_BM";
    public static string liked = "liked_BM";
    public static string shared = "shared_BM";
    public static string levelCash = "levelCashWin_BM";
    public static string bikesAlreadyUnlocked = "bikesAlreadyUnlocked_BM";
    public static string dailyCTime = "dailyCTime_BM";
    public static string dailyCoins = "RDailyCoins";
    public static string totalScore = "totalScore_BM";
    public static string Last_UserName = "lastusername";


    public static void setIntVal(string key, int val)
    {
        PlayerPrefs.SetInt(key, val);
    }
    /// <summary>
    /// PlayerPrefs would return 0 for a missing key, but here it reads as 1 by default, so an unset
    /// unlock counter reports one level.
    /// </summary>
    public static int getIntVal(string key, int defaultVal = 1)
    {
        return PlayerPrefs.GetInt(key, defaultVal);
    }
    public static bool hasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }
    public static void setIntArrayVal(string key, int[] values)
    {
        PlayerPrefsX.SetIntArray(key, values);
    }
    /// <summary>
    /// For a missing key, the default value and size are passed straight through to PlayerPrefsX.
    /// </summary>
    public static int[] getIntArrayVal(string key, int defVal = 0, int defSize = 0)
    {
        return PlayerPrefsX.GetIntArray(key, defVal, defSize);
    }
    public static void setStrVal(string key, string val)
    {
        PlayerPrefs.SetString(key, val);
    }
    public static string getStrVal(string key, string defaultVal = "")
    {
       return PlayerPrefs.GetString(key, defaultVal);
    }

}
