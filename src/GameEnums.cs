/// <summary>
/// Scene names; each member must match a scene in the build.
/// </summary>
public enum GameScenes
{
    MainMenu,
    PlayerSelection,
    GamePlay
}

public enum MODE
{
    carrierMode,
    FreeMode
}

public enum GAMESTATE
{
    MAINMENU_STATE,
    PLAYERSELECTION_STATE,
    LEVELCOMPLETE_STATE,
    LEVELFAILED_STATE
}

/// <summary>
/// The five vehicle kinds, in the order of the selection screen.
/// </summary>
public enum PlayerType
{
    Truck,
    Excavator,
    RoadRoller,
    Loader,
    Crane
}
