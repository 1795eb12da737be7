using UnityEngine;

public class GuiRetina : MonoBehaviour {
    private Canvas canvas;

    // Use this for initialization
    void Start() {
        canvas = this.GetComponent<Canvas>();
    }

    // Update is called once per frame
    void Update() {
        // Wider than 320 pixels doubles the UI scale. It is checked every frame, so resolution
        // changes apply.
        if (Screen.width > 320) {
            canvas.scaleFactor = 2;
        } else {
            canvas.scaleFactor = 1;
        }
    }
}
