/*
 * SkillTwoSide subclass controlling woodJustsu. Sumon activates it, SumonWithPosition moves it
 * under this object at y = -1 without activating it, and SumonSakuraEffect does both.
 */
using UnityEngine;

public class SumonWoodDefend : SkillTwoSide
{
    public GameObject woodJustsu;
    public void Sumon()
    {
        woodJustsu.SetActive(true);
    }
    public void SumonWithPosition()
    {
        woodJustsu.transform.position = new Vector2(gameObject.transform.position.x, -1f);
    }
    public void SumonSakuraEffect()
    {
        woodJustsu.transform.position = new Vector2(gameObject.transform.position.x, -1f);
        woodJustsu.SetActive(true);
    }
    public void MakeRockleeSound1()
    {
        SoundManager.Instance.MakeRockleeSkillSound();
    }
}
