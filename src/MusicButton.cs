/*
 * Shows the music on or off sprite on this button's Image: states[1] when on and states[0] when
 * off. Start reads the saved setting. Switch flips only the local flag and sprite and does not
 * change the saved setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour
{
    public Sprite[] states;
    private bool isOn;
    // Use this for initialization
    void Start()
    {
        isOn = DataScript.Instance.IsMusicEnable();
        if(isOn)
        {
            GetComponent<Image>().sprite = states[1];
        }
        else
        {
            GetComponent<Image>().sprite = states[0];
        }
    }
    public void Switch()
    {
        SoundManager.Instance.MakeClickSound() ;
        isOn = !isOn;
        if (isOn)
        {
            GetComponent<Image>().sprite = states[1];
        }
        else
        {
            GetComponent<Image>().sprite = states[0];
        }
    }
}
