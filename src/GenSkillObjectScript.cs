/*
 * Places pooled skill objects at matching transforms and activates them. ShowSkillObject1 uses
 * index 0 of both arrays and ShowSkillObject2 uses index 1, so each array needs at least two
 * entries in the same order. Two sound helpers forward to SoundManager.
 */
using UnityEngine;

public class GenSkillObjectScript : MonoBehaviour {
    public GameObject[] skillObjects;
    public Transform[] skillTransforms;
    public void ShowSkillObject1()
    {
        skillObjects[0].transform.position = skillTransforms[0].position;
        skillObjects[0].transform.rotation = skillTransforms[0].rotation;
        skillObjects[0].SetActive(true);
    }
    public void ShowSkillObject2()
    {
        skillObjects[1].transform.position = skillTransforms[1].position;
        skillObjects[1].transform.rotation = skillTransforms[1].rotation;
        skillObjects[1].SetActive(true);
    }
    public void MakeSealSound()
    {
        SoundManager.Instance.MakeSkillSound();
    }
    public void MakeThrowSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
}
