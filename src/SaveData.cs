using UnityEngine;
using System;
/// <summary>
/// Saves the data.
/// </summary>
public class SaveData : MonoBehaviour
{
    public static void SaveDataFull(bool isFull)
    {
        PlayerPrefs.SetString("DATA_FULL", "" + isFull);
        PlayerPrefs.Save();
        
    }

    public static bool IsDataFull()
    {
        try
        {
            // A missing key yields an empty string, whose parse throws, so an unset flag reads as
            // false. SaveDataFull stores "True" or "False", which parse back.
            return Boolean.Parse(PlayerPrefs.GetString("DATA_FULL").Trim());
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// lấy name trong điện thoại
    /// Nếu bằng rỗng thì lấy name ngẫu nhiên"P" + Random.Range (100000,999999)
    /// </summary>
    /// <returns></returns>
    public static string GetName()
    {
        string name = PlayerPrefs.GetString("NAME_GAME");

        // A stored name of only whitespace counts as empty and is replaced.
        if (name.Trim().Equals(string.Empty))//Rỗng
        {

            name = MyAdvertisement.GetNameEmail();
            if (name == null || name.Trim().Equals(string.Empty))
            {
                // The int overload of Random.Range excludes the upper bound, so fallback names run
                // from P100000 to P999998. The chosen name is saved, so later calls return the
                // same one.
                name = "P" + UnityEngine.Random.Range(100000, 999999);
            }
            SaveName(name);

        }
        return name;
    }

    public static void SaveName(string name)
    {
        PlayerPrefs.SetString("NAME_GAME", name);
        PlayerPrefs.Save();
    }
}
