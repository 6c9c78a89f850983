/*
 * Runs one play session's counters and UI. Awake registers the static instance, subscribes to
 * GameManager state changes and sets the state to Game; Start then loads score, kunai and high
 * score from DataScript. Update refreshes the coin and kunai labels each frame and handles Escape:
 * on game over it saves and returns to scene 0, and during play it pauses. Coins are kept as a
 * session amount that SaveCoin adds to the stored total, while kunai are written to DataScript on
 * every change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManagerTest : MonoBehaviour {
    public Animator uiAnimator;
    public GameManager GM;
    public GameObject gameOverGroup, controllGroup, pausePanel, scoreLabel;
    /// <summary>
    /// score starts from the saved current score in Start and grows by one per IncreaseScore.
    /// </summary>
    int score, highScore;
    public Text coin, kunai;
    /// <summary>
    /// currentCoin holds only coins gained this session, and currentKunai holds the full stored
    /// count.
    /// </summary>
    public int currentCoin, currentKunai;
    public Spawner spawner;
    public Text gameOver_score, gameOver_highScore;
    public static GameManagerTest instance;
    public float delayGameOver;
    // Use this for initialization
    void Awake () {
        instance = this;
        GM = GameManager.Instance();
        GM.OnStateChange += HandleOnStateChange;
        GM.SetGameState(GameState.Game);
        currentCoin = 0;
        // The UI animator runs on unscaled time, so it keeps animating while Pause sets
        // Time.timeScale to 0.
        uiAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    // Awake reaches before Start
    void Start () {
        score = DataScript.Instance.GetCurrentScore();
        currentKunai = DataScript.Instance.GetKunai();

        highScore = DataScript.Instance.GetHighScore();
        scoreLabel.GetComponent<Text>().text = "" + score;
        // Replaces whatever Text was assigned to kunai with the one under IconKunaiScript, so
        // Update relies on Start having run.
        kunai = IconKunaiScript.Instance.GetComponentInChildren<Text>();
        AdmobManager.Instance.HideBanner();
    }

    // Update is called once per frame
    void Update () {
        kunai.text = "" + currentKunai;
        coin.text = "" + currentCoin;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameManager.Instance().gameState == GameState.GameOver)
            {
                AdmobManager.Instance.ShowBanner();
                SaveHighScore();
                SaveCoin();
                // Saving comes before LoadScene because this object and its session counters are
                // destroyed with the scene.
                SceneManager.LoadScene(0);
            } else if (GameManager.Instance().gameState == GameState.Game)
            {
                Pause();
            }
        }
    }
    void HandleOnStateChange()
    {
    }
    // The GameManager outlives the scene, so this object's handler leaves it when it is destroyed.
    void OnDestroy()
    {
        GM.OnStateChange -= HandleOnStateChange;
    }
    public void StartGameOver()
    {
        GameOver();
    }
    // ContinuePanel.No sends this when the player declines to continue.
    public void NoContinue()
    {
        GameOver();
    }

    public void GameOver()
    {
        GM.SetGameState(GameState.GameOver);
        DataScript.Instance.SetKunai(currentKunai);
        gameOverGroup.SetActive(true);
        controllGroup.SetActive(false);
        gameOver_score.text = "" + score;
        
        // The label shows the larger of score and the stored high score; for example, score 12
        // against a stored 30 shows 30. The stored value is read before SaveHighScore writes
        // below.
        if (score > DataScript.Instance.GetHighScore())
        {
            gameOver_highScore.text = "" + score;
            
        }
        else
        {
            gameOver_highScore.text = "" + DataScript.Instance.GetHighScore();
        }
        SaveHighScore();
        // Resetting the stored current score means the next session's Start counts from zero.
        DataScript.Instance.SetCurrentScore(0);
        AdmobManager.Instance.ShowBanner();
        AdmobManager.Instance.CheckTimeToShowFullBanner();
    }
    public void Pause()
    {
        GM.SetGameState(GameState.Paused);
        AdmobManager.Instance.ShowBanner();
        // timeScale 0 stops deltaTime-driven movement; Resume and Quit set it back to 1.
        Time.timeScale = 0;
        pausePanel.SetActive(true);
    }
    public void Resume()
    {
        AdmobManager.Instance.HideBanner();
        GM.SetGameState(GameState.Game);
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }
    public void Quit()
    {
        SaveCoin();
        AdmobManager.Instance.ShowBanner();
        // GameOver already calls CheckTimeToShowFullBanner, so here it runs only when quitting
        // mid-game.
        if (GM.gameState != GameState.GameOver)
        {
            AdmobManager.Instance.CheckTimeToShowFullBanner();
        }
        // timeScale is global, so it is restored before loading; otherwise quitting from pause
        // would leave the next scene frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
    public void Replay()
    {
        SaveCoin();
    }
    public void IncreaseScore()
    {
        score ++;
        scoreLabel.GetComponent<Text>().text = "" + score;
    }
    public void IncreaseCoin(int coin)
    {
        currentCoin += coin;
    }
    public void IncreaseKunai(int kunai)
    {
        currentKunai += kunai;
        // The new kunai count is stored at once, unlike coins, which wait for SaveCoin.
        DataScript.Instance.SetKunai(currentKunai);
    }
    public void ThrowKunai()
    {
        currentKunai--;
        DataScript.Instance.SetKunai(currentKunai);
    }
    public void SaveCoin()
    {
        // Adds rather than sets. For example, a stored 100 plus a currentCoin of 15 becomes 115,
        // and currentCoin itself is not reset.
        int storedCoin = DataScript.Instance.GetCoin();
        DataScript.Instance.SetCoin(storedCoin + currentCoin);
    }
    public void SaveHighScore()
    {
        DataScript.Instance.SetHighScore(score);
    }
    public void SaveScore()
    {
        DataScript.Instance.SetCurrentScore(score);
    }
}
