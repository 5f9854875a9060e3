using UnityEngine;

/// <summary>
/// Stores GameSaveData.Instance in PlayerPrefs and reads it back. A missing value reads as a new
/// game's.
/// </summary>
public static class GameDataHelper
{
    const string starsKey = "Stars";
    const string vehicleOneKey = "vehicleOne";
    const string vehicleTwoKey = "vehicleTwo";
    const string vehicleThreeKey = "vehicleThree";
    const string vehicleFourKey = "vehicleFour";
    const string vehicleFiveKey = "vehicleFive";

    public static void LoadProgress()
    {
        GameSaveData data = GameSaveData.Instance;
        data.Stars = PlayerPrefs.GetInt(starsKey, 0);
        data.vehicleOne = PlayerPrefs.GetInt(vehicleOneKey, 0);
        data.vehicleTwo = PlayerPrefs.GetInt(vehicleTwoKey, 0);
        data.vehicleThree = PlayerPrefs.GetInt(vehicleThreeKey, 0);
        data.vehicleFour = PlayerPrefs.GetInt(vehicleFourKey, 0);
        data.vehicleFive = PlayerPrefs.GetInt(vehicleFiveKey, 0);
    }

    public static void SaveProgress()
    {
        GameSaveData data = GameSaveData.Instance;
        PlayerPrefs.SetInt(starsKey, data.Stars);
        PlayerPrefs.SetInt(vehicleOneKey, data.vehicleOne);
        PlayerPrefs.SetInt(vehicleTwoKey, data.vehicleTwo);
        PlayerPrefs.SetInt(vehicleThreeKey, data.vehicleThree);
        PlayerPrefs.SetInt(vehicleFourKey, data.vehicleFour);
        PlayerPrefs.SetInt(vehicleFiveKey, data.vehicleFive);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Removes the saved progress; the running game sees a new game at once.
    /// </summary>
    public static void DeleteGameProgress()
    {
        PlayerPrefs.DeleteKey(starsKey);
        PlayerPrefs.DeleteKey(vehicleOneKey);
        PlayerPrefs.DeleteKey(vehicleTwoKey);
        PlayerPrefs.DeleteKey(vehicleThreeKey);
        PlayerPrefs.DeleteKey(vehicleFourKey);
        PlayerPrefs.DeleteKey(vehicleFiveKey);
        PlayerPrefs.Save();
        GameSaveData.Instance = new GameSaveData();
    }
}
