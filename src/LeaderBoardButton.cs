using UnityEngine;

public class LeaderBoardButton : MonoBehaviour
{
    public void Click()
    {
        SoundManager.Instance.MakeClickSound();
        // Clears every PlayerPrefs key, including any saved scores and coins.
        PlayerPrefs.DeleteAll();
    }
}
