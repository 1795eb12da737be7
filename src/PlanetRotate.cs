using UnityEngine;

public class PlanetRotate : MonoBehaviour {
    // Update is called once per frame
    void Update() {
        // Turns 90 degrees per second about z whatever the frame rate, one full turn every 4
        // seconds.
        transform.Rotate(0, 0, 90 * Time.deltaTime);
    }
}
