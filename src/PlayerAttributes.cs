using UnityEngine;

/// <summary>
/// One vehicle of the selection screen: its carousel object and lock, its stats on a 0–10 scale
/// and its price in stars.
/// </summary>
[System.Serializable]
public class PlayerAttributes
{
    public GameObject player;
    public GameObject playerLocked;
    public float speedValue;
    public float brakeValue;
    public float torqueValue;
    public int vehicleUnlockedValue;
    public int requiredCurrency;
    public bool locked;
}
