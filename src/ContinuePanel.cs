/*
 * Offers a continue after the player dies. Enabling the panel shows the lives left and sets the
 * game state to Continue. Yes spends a life and reloads the current scene; No resets the level and
 * score, records the score and shows the game-over group.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinuePanel : MonoBehaviour {
	public Text message1;
	public GameObject gameOverGroup;
	void Start () {
		
	}
	void OnEnable()
	{
		int life = DataScript.Instance.GetLife();
		message1.text = "You have "+life;
		GameManager.Instance().SetGameState(GameState.Continue);
	}
	public void Yes()
	{
		DataScript.Instance.SetLife(DataScript.Instance.GetLife() - 1);
		Application.LoadLevel(Application.loadedLevel);
		// Application.LoadLevel does not finish loading at once, so this Replay message reaches
		// the GameController of the scene still loaded.
		GameObject.FindGameObjectWithTag("GameController").SendMessage("Replay");
	}
	public void No()
	{
		DataScript.Instance.SetCurrentLevel(1);
		// This runs before the score is reset, so the current score is passed rather than 0.
		DataScript.Instance.SetHighScore(DataScript.Instance.GetCurrentScore());
		DataScript.Instance.SetCurrentScore(0);
		gameOverGroup.SetActive(true);
		gameObject.SetActive(false);
		GameManager.Instance().SetGameState(GameState.GameOver);
		GameObject.FindGameObjectWithTag("GameController").SendMessage("NoContinue");
	}
}
