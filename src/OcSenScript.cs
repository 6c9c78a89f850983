/*
 * ShowSkillEffect activates the linked effect; HideOcSen deactivates both this object and the
 * ocSen object.
 */
using UnityEngine;

public class OcSenScript : MonoBehaviour {

    public GameObject skillEffect;

    public GameObject ocSen;
    public void ShowSkillEffect()
    {
        skillEffect.SetActive(true);
    }

    public void HideOcSen()
    {
        this.gameObject.SetActive(false);
        ocSen.SetActive( false);
    }
}
