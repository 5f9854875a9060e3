/// <summary>
/// The level timer's state.
/// </summary>
public class GameController
{
    public static bool isTimerPaused;
}
