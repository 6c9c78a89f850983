/// <summary>
/// The states GameManager switches between during a run.
/// </summary>
public enum GameState
{
    Game,
    Paused,
    GameOver,
    Continue
}
