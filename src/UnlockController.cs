/*
 * Builds the horizontal unlock list. Start widens the scroll content to one 200-unit slot per
 * Unlock plus a trailing coming-soon slot, then instantiates a card for each slot. Each card is
 * filled from its Unlock entry and the flag saved under "unlock" plus the entry's id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Serializable so that the unlocks array can be edited in the inspector.
/// </summary>
[System.Serializable]
public class Unlock {
    public string id;
    public Sprite image;
    public string name;
    public string desc;
    public int score;
}

public class UnlockController : MonoBehaviour {
    public GameObject unlockButton;
    public GameObject unlockComingSoonButton;
    public Unlock[] unlocks;

    public RectTransform content;

    // Use this for initialization
    void Start() {
        int size = unlocks.Length + 1;
        // The total row width. For example, 3 unlocks give 4 slots and 800 units.
        int width = size * 200;
        content.sizeDelta = new Vector2(width, content.sizeDelta.y);
        float posX = 0;
        for (int i = 0; i < size; i++) {
            // The index past the last unlock gets the coming-soon card.
            if (i >= unlocks.Length) {
                GameObject button = Instantiate(unlockComingSoonButton);
                button.transform.SetParent(content);
                button.GetComponent<RectTransform>().offsetMin = new Vector2(posX, 0);
                // offsetMax is measured from the top-right anchor, so the negative x trims the
                // card back to its own slot. With width 800 and posX 200, the card spans 200 to
                // 400.
                button.GetComponent<RectTransform>().offsetMax = new Vector2(-(width - posX - 200), 0);
            } else {
                GameObject button = Instantiate(unlockButton);
                button.transform.SetParent(content);
                button.GetComponent<RectTransform>().offsetMin = new Vector2(posX, 0);
                button.GetComponent<RectTransform>().offsetMax = new Vector2(-(width - posX - 200), 0);
                // A missing key reads as 0, so a card stays locked until its key is set. For an
                // entry with id minion, that key is the "unlockminion" that MainMenuController
                // sets to 1.
                button.GetComponent<UnlockButton>().SetUnlockButton(unlocks[i].image, unlocks[i].name, unlocks[i].desc, unlocks[i].score, PlayerPrefs.GetInt("unlock" + unlocks[i].id));
            }

            posX += 200;
        }
    }

    public void Home() {
        SceneManager.LoadScene("Main");
    }
}
