using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rewrites every linked coin label each frame, so they follow any change to the stored coin count.
/// </summary>
public class CoinControl : MonoBehaviour
{
    public Text[] txt;
    // Update is called once per frame
    void Update()
    {
        foreach (Text label in txt)
            label.text = DataScript.Instance.GetCoin() + "";
    }
}
