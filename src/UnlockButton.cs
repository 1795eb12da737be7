/*
 * Fills one unlock card with a sprite, name, description and required score, and switches the
 * visible texts by the unlock flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockButton : MonoBehaviour {
    public Image minionImage;
    public Text nameText;
    public Text descText;
    public Text unlockAtText;
    public Text scoreText;

    public void SetUnlockButton(Sprite sprite, string name, string desc, int score, int unlock) {
        minionImage.sprite = sprite;
        nameText.text = name;
        descText.text = desc;
        scoreText.text = score + "";
        // An unlock value of 0 means locked: the image is dimmed to alpha 50 of 255 and only the
        // unlock-at score is shown. Any other value shows the name and description instead.
        if (unlock == 0) {
            minionImage.color = new Color32(255, 255, 255, 50);
            nameText.gameObject.SetActive(false);
            descText.gameObject.SetActive(false);
            unlockAtText.gameObject.SetActive(true);
            scoreText.gameObject.SetActive(true);
        } else {
            unlockAtText.gameObject.SetActive(false);
            scoreText.gameObject.SetActive(false);
            nameText.gameObject.SetActive(true);
            descText.gameObject.SetActive(true);
        }
    }
}
