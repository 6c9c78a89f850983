/*
 * Drives a character carousel on this object's Image. Each character sits at an odd index of the
 * character array, followed by its locked sprite. The character number passed to DataScript is
 * (currentId + 1) / 2, so id 1 is character 1 and id 3 is character 2. NextCharacter and
 * PreviousCharacter step by two and wrap around. SetCharacterIcon then shows either an unlocked
 * character's name with the unlock button disabled, or the locked sprite with its coin price and
 * the button enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterIconScript : MonoBehaviour
{
    public Sprite[] character;
    private Image currentCharacter;
    public int currentId;
    public int maxId;
    public Text unlockButtonText;
    public Button unlockButton;

    public static CharacterIconScript instance;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        currentId = DataScript.Instance.GetCurrentId();
        currentCharacter = GetComponent<Image>();
        currentCharacter.sprite = character[currentId];
        SetCharacterIcon();
    }

    public void NextCharacter()
    {
        SoundManager.Instance.MakeClickSound();
        // With maxId 10, id 9 steps to 11, which reaches maxId, so it wraps to 1.
        currentId += 2;
        if (currentId >= maxId)
        {
            currentId = 1;
        }
        SetCharacterIcon();
    }

    public void PreviousCharacter()
    {
        SoundManager.Instance.MakeClickSound();
        currentId -= 2;
        if (currentId < 1)
        {
            // Wrapping backwards lands on the last odd id below maxId, the last one NextCharacter
            // shows. For example, maxId 10 gives 9 and maxId 11 gives 9.
            currentId = maxId % 2 == 0 ? maxId-1 : maxId-2;
        }
        SetCharacterIcon();
    }

    public void SetCharacterIcon()
    {
        bool isUnlock = DataScript.Instance.IsUnlocked((currentId + 1) / 2);
        if (isUnlock)
        {
            currentCharacter.sprite = character[currentId];
            SetInteractButton(false);
            unlockButtonText.text = DataScript.Instance.getCharacterName((currentId + 1) / 2);
        }
        else
        {
            currentCharacter.sprite = character[currentId + 1];
            SetInteractButton(true);
            int price = DataScript.Instance.GetCoinToUnlock((currentId + 1) / 2);
            unlockButtonText.text = price + "";
        }
    }
    public void SetInteractButton(bool canInteract)
    {
        unlockButton.interactable = canInteract;
    }
    public void Unlock()
    {
        // The result of Unlock only chooses the sound. SetCharacterIcon runs either way and
        // redraws the sprite and button from DataScript.
        if (DataScript.Instance.Unlock((currentId + 1) / 2) == true)
        {
            SoundManager.Instance.MakeCongratuationSound();
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
        SetCharacterIcon();
    }

    public void UnlockAll()
    {
        DataScript.Instance.UnlockAllCharacters();
    }
}
