/*
 * Runs the character selection screen. Start reads the saved id, highlights that CharIcon and
 * assigns icon sprites for ids 0 through maxId. Update keeps the large preview matched to
 * currentId each frame; R clears all PlayerPrefs and Escape closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelection : MonoBehaviour {
	public CharIcon[] character;
	public Sprite[] characterSprites;
    public Image currentCharacter;
    public int currentId;
    public int maxId;
    public static CharacterSelection instance;
    void Start () {
		currentId = DataScript.Instance.GetCurrentId();
		character[currentId].Select();
        instance = this;
        // The bound is inclusive, so character and characterSprites need at least maxId + 1
        // entries.
        for (int i = 0; i <= maxId; i++)
        {
            character[i].charIcon.sprite = characterSprites[i];
        }
	}
    void Update()
    {
        currentCharacter.sprite = characterSprites[currentId];
        if (Input.GetKeyDown(KeyCode.R))
            PlayerPrefs.DeleteAll();
        if (Input.GetKeyDown(KeyCode.Escape))
            MenuScreenScript.Instance.CloseSelectCharPanel();
    }
	public void DeselectLastChar()
	{
		character[currentId].DeSelect();
	}
	public void Play()
	{
		DataScript.Instance.SetCurrentId(currentId);
		// Id 33 opens the skill panel instead of a scene. Any other id loads build scene id + 1,
		// so id 0 loads scene 1.
		if (currentId != 33)
		{
			Application.LoadLevel(currentId+1);
		}
		else
		{
			MenuScreenScript.Instance.ShowSelectSkillPanel();
		}
	}

    public void UnlockAll()
    {
        foreach (CharIcon c in character)
        {
            c.UnlockAll();
        }
    }
}
