/*
 * Game-over panel. On Start it registers the static instance and shows the reward video button
 * only if AdmobManager reports a loaded video. The button opens a confirm panel: Yes selects
 * double-coin mode and shows the video, and No just closes the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverPanelScript : MonoBehaviour {
    public static GameOverPanelScript instance;
    public GameObject rewardVideoBtn;
    public GameObject rewardPanel;
	// Use this for initialization
	void Start () {
        instance = this;
        if (AdmobManager.Instance.HasLoadVideo())
        {
            rewardVideoBtn.SetActive(true);
        }
	}
    public void ShowLeadreBoardBtn()
    {

    }
    public void ClickRewardBtn()
    {
        rewardVideoBtn.SetActive(false);
        rewardPanel.SetActive(true);
    }
    public void ClickYes()
    {
        rewardPanel.SetActive(false);
        AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_DOUBLE_COIN;
        AdmobManager.Instance.ShowRewardVideo();
    }
    public void ClickNo()
    {
        rewardPanel.SetActive(false);
    }
}
