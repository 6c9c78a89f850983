using UnityEngine;

/// <summary>
/// Plain C# singleton, not a MonoBehaviour; it is created lazily on first Instance() call and
/// persists for the process.
/// </summary>
public class GameManager {
		private static GameManager _instance = null;
    public delegate void OnStateChangeHandler();

    /// <summary>
    /// Singleton template
    /// </summary> 
    protected GameManager () {
     
    }
    public static GameManager Instance() {
        if (_instance == null) {
            _instance = new GameManager(); 
        }
        return _instance;
    }

    public GameState gameState { get; private set; }
    public event OnStateChangeHandler OnStateChange;

    /// <summary>
    /// Subscribers are notified after the state is stored, so they read the new value; with no
    /// subscribers nothing is raised.
    /// </summary>
    public void SetGameState(GameState gameState)
    {
        this.gameState = gameState;
        if(OnStateChange != null)
            OnStateChange(); //without the knowledge of who is minding, invoke the event
    }

}
