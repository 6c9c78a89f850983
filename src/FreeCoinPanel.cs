/*
 * Runs the free coin panel: one-time coin rewards for liking and rating, a rewarded video and an
 * outside link. The PlayerPrefs keys "rate" and "like" hold 0 until their reward is paid and 1
 * after. So each reward is paid once per saved data, while its URL opens on every press. OnEnable
 * marks claimed rewards as received. It enables the video button only when AdmobManager reports
 * both that enough time has passed and a video is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeCoinPanel : MonoBehaviour {
    public Button watchBtn;
    public Text rateCoinTxt;
    public Text likeCoinTxt;
    public string fanpageUrl;
    public string appUrl;
    public int likeReward;
    public int rateReward;
    public string saiyanGameLink;
	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("rate"))
        {
            PlayerPrefs.SetInt("rate", 0);
        }
        if (!PlayerPrefs.HasKey("like"))
        {
            PlayerPrefs.SetInt("like", 0);
        }
    }

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("rate") != 0)
        {
            rateCoinTxt.text = "Received";
        }
        if (PlayerPrefs.GetInt("like") != 0)
        {
            likeCoinTxt.text = "Received";
        }

        if (AdmobManager.Instance.CheckTimeToShowRewardButton() && AdmobManager.Instance.HasLoadVideo()==true)
        {
            watchBtn.interactable = true;
        }
        else
        {
            watchBtn.interactable = false;
        }
    }

    public void RewardBtnClick()
    {
        AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_ADDCOIN;
        AdmobManager.Instance.ShowRewardVideoResetTime();
        // The button is turned off at once, so a second request can't be made until OnEnable
        // checks the conditions again.
        watchBtn.interactable = false;
    }

    public void LikeBtnClick()
    {
        Application.OpenURL(fanpageUrl);
        if (PlayerPrefs.GetInt("like") == 0)
        {
            DataScript.Instance.AddCoin(likeReward);
            PlayerPrefs.SetInt("like", 1);
            likeCoinTxt.text = "Received";
        }
    }

    public void RateBtnClick()
    {
        Application.OpenURL(appUrl);
        if (PlayerPrefs.GetInt("rate") == 0)
        {
            DataScript.Instance.AddCoin(rateReward);
            PlayerPrefs.SetInt("rate", 1);
            rateCoinTxt.text = "Received";
        }
    }

    public void DownloadSaiyanGame()
    {
        Application.OpenURL(saiyanGameLink);
    }
}
