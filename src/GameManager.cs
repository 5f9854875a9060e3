using UnityEngine;

/// <summary>
/// Game-wide state shared by the scripts through Singleton&lt;GameManager&gt;.Instance: the
/// excavator hold flags, the level's objectives and the game's mode and state.
/// </summary>
public class GameManager
{
    public bool mainBodyMax;
    public bool mainBodyMin;
    public bool upperArmMax;
    public bool upperArmMin;
    public bool middleArmMax;
    public bool middleArmMin;
    public bool handArmMax;
    public bool handArmMin;

    public bool mudFilled;
    public bool stonesFilled;
    public bool canPickUp;
    public bool isSteering;
    public bool isTilt;
    public bool initialized;
    public bool sessionStatus;

    /// <summary>
    /// Set by the level when the GamePlay scene loads. Levels count from 1.
    /// </summary>
    public int objectives;
    public int currentLevel = 1;
    public int currentPlayer;
    public GameObject mainCamera;

    public string gameFailReason = string.Empty;
    public string gameStatus = string.Empty;
    public MODE gameMode;
    public GAMESTATE gamestate;

    /// <summary>
    /// One objective fewer; the last one completes the level.
    /// </summary>
    public void TaskComplete()
    {
        objectives--;
        if (objectives <= 0)
        {
            gamestate = GAMESTATE.LEVELCOMPLETE_STATE;
            Debug.Log("Level " + currentLevel + " complete");
        }
    }

    public void GameLoose(int loseType)
    {
        gamestate = GAMESTATE.LEVELFAILED_STATE;
        Debug.Log("Level " + currentLevel + " failed: " + gameFailReason);
    }
}
