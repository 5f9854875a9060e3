/// <summary>
/// The saved progress of the running game: stars and the unlock value of each vehicle.
/// GameDataHelper loads and saves it.
/// </summary>
public class GameSaveData
{
    public static GameSaveData Instance = new GameSaveData();

    public int Stars;
    public int vehicleOne;
    public int vehicleTwo;
    public int vehicleThree;
    public int vehicleFour;
    public int vehicleFive;
}
