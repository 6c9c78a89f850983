/*
 * Skill1 variant that activates the susano object and plays the seal sound.
 */
using UnityEngine;

public class SusanoSkill :  Skill1 {

	public GameObject susano;
	public void EnableSusano()
	{
		susano.SetActive(true);
	}

	public void MakeSealSound()
    {
        SoundManager.Instance.MakeSealSound();
    }
}
