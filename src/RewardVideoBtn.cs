/*
 * Button that can show or hide itself. A click selects double-coin mode on AdmobManager, asks it
 * to show the reward video and hides the button.
 */
using UnityEngine;

public class RewardVideoBtn : MonoBehaviour
{
    public static RewardVideoBtn instance;
    public void ShowItSelf()
    {
        gameObject.SetActive(true);
    }
    public void HideItSelf()
    {
        gameObject.SetActive(false);
    }
    
    public void Click()
    {
        AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_DOUBLE_COIN;
        AdmobManager.Instance.ShowRewardVideo();
        gameObject.SetActive(false);
    }
}
