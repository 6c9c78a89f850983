using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marks the chosen character. The previously selected one falls back to its disabled sprite.
/// </summary>
public class ScrollCharSelect : MonoBehaviour {
	public GameObject[] characters;
	public Sprite[] availableSprites;
    public Sprite[] disableSprites;
    public int currentId;
	public ScrollRect scrollSelectChar;
	// Use this for initialization
	void Start () {
		currentId = 0;
	}

    void Update()
    {
#if UNITY_EDITOR
        // A developer's reset of all progress, kept out of the game's builds.
        if (Input.GetKeyDown(KeyCode.A))
            PlayerPrefs.DeleteAll();
#endif
    }

    public void SelectCharacter(int id)
	{
		// The old selection is reset before currentId changes, so only one slot stays highlighted.
		characters[currentId].GetComponent<Image>().overrideSprite = disableSprites[currentId];
		characters[id].GetComponent<Image>().overrideSprite = availableSprites[id];
		currentId = id;
	}

	public void Change()
	{
		
	}
}
