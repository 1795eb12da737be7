using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types out the Text's starting content, holds it letterDisplayTime, fades it over
/// letterFadeOutTime, then unpauses the game and hides itself.
/// </summary>
public class TextTyping : MonoBehaviour {
    public float letterPause;
    public float letterDisplayTime;
    public float letterFadeOutTime;
    private Text text;
    private string message;
    private char[] letters;
    private int printedCharacters;

    private float letterTimer;
    private float fadeOutStartTime;

    // Use this for initialization
    void Start() {
        text = this.GetComponent<Text>();
        // The scene text is captured and cleared, so it must be set before Start.
        message = text.text;
        letters = message.ToCharArray();
        text.text = string.Empty;
    }

    // Update is called once per frame
    void Update() {
        // Zero means the fade has not started.
        if (fadeOutStartTime != 0) {
            // SmoothStep clamps t, so alpha reaches exactly 0 once t passes 1.
            float t = (Time.time - fadeOutStartTime) / letterFadeOutTime;
            float alpha = Mathf.SmoothStep(1, 0, t);
            text.color = new Color(1, 1, 1, alpha);

            // hide the object at the end of the fade
            if (alpha <= 0) {
                GameController.gamePaused = false;
                this.gameObject.SetActive(false);
            }
        } else {
            // For example, with pause 0.05 and display 2, the fade starts about 2.05 seconds after
            // the last non-space letter.
            if ((text.text.Length >= message.Length) && (letterTimer > (letterPause + letterDisplayTime))) {
                // set the start time of the fade
                fadeOutStartTime = Time.time;
            }

            // the delay between printing letters
            if (text.text.Length < message.Length && letterTimer > letterPause) {
                // add the next character to the string
                text.text += letters[printedCharacters];

                //  we don't want to pause on the spaces. (Pausing on spaces makes
                //  it feel like words are being typed,
                //  but consolve a typewriter that randomly skips spaces.)
                if (letters[printedCharacters] != ' ') {
                    // Spaces keep the timer running, so the letter after a space appears on the
                    // next frame.
                    letterTimer = 0;
                }
                printedCharacters++;
            }
            letterTimer += Time.deltaTime;
        }
    }
}
