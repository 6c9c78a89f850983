using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cooldown button: coolTime counts down to zero while isActive, and the foreground fill shows the
/// remaining fraction.
/// </summary>
public class SkillButton : MonoBehaviour
{
    public float coolTime;
    public float coolTimeMax = 2f;//cool time max
    public bool isActive = true;//it use to ude skill conitnuous
    // it use to show what skill will be use when we click a button
    public Image foreGround;
    public SkillScript skillScript;
    // Use this for initialization
    void Start()
    {
        if (skillScript != null)
        {
            coolTime = coolTimeMax;
        }

        // Dereferences foreGround with no null check, though Update does check it.
        foreGround.fillAmount = 0;
    }
    //condion to use skill
    public bool IsUsedSkill()
    {
        // Uses strict less-than, while CanUseSkill accepts exactly zero.
        if (coolTime < 0)
        {
            coolTime = coolTimeMax;
            return true;
        }

        return false;
    }

    // Fire when player right on the click button
    public bool Fire()
    {

        coolTime = coolTimeMax;
        return true;
    }
    void Update()
    {
        //khi nay no se bi giam cooltime de neu maau duoc thi tiep tuc duoc su dung
        if (isActive)
        {
            //giam coolTime, tang mau cua button len de cho biet no se duoc su dung
            if (coolTime > 0)//giam
            {
                coolTime -= Time.deltaTime;
                // For example, coolTimeMax 2 and coolTime 0.5 give a fill of 0.25.
                float per = coolTime / coolTimeMax;
                if (foreGround != null)
                {
                    foreGround.fillAmount = per;
                }
            }
        }
    }

    /// <summary>
    /// False freezes the countdown and shows a full fill while a skill runs; true restarts the full
    /// cooldown.
    /// </summary>
    public void SetCooldownAcive(bool ck)
    {
        if (!ck)
        {
            isActive = false;
            foreGround.fillAmount = 1;
        }
        else
        {
            isActive = true;
            coolTime = coolTimeMax;
        }
    }

    public bool CanUseSkill()
    {
        if (coolTime <= 0)
        {
            return true;
        }
        return false;
    }

    public void Refresh()
    {
        foreGround.fillAmount = 0;
    }
}
