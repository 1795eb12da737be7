/*
 * Shows a countdown slider. SetTotalTime starts the countdown and IncreaseTime extends both the
 * total and the remaining time. Each frame the slider shows the remaining time as a percentage,
 * until it reaches zero and hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerController : MonoBehaviour {
    public Slider timeSlider;
    private bool showTimer;

    private float totalTime;
    private float timeLeft;

    public void SetTotalTime(float time) {
        totalTime = time;
        timeLeft = time;
    }

    public void IncreaseTime(float additionTime) {
        totalTime += additionTime;
        timeLeft += additionTime;
    }

    // Update is called once per frame
    void Update() {
        if (totalTime > 0) {
            // Reaching zero also clears totalTime, so the outer check keeps the slider hidden
            // until the next SetTotalTime.
            if (timeLeft <= 0) {
                timeLeft = 0;
                totalTime = 0;
                timeSlider.gameObject.SetActive(false);
            } else {
                timeSlider.gameObject.SetActive(true);
                // Ceil rounds the remaining time up to whole seconds. With a total of 10 and 3.2 s
                // left, the slider shows 40.
                timeSlider.value = (Mathf.Ceil(timeLeft) / totalTime) * 100;
                timeLeft -= Time.deltaTime;
            }
        } else {
            timeSlider.gameObject.SetActive(false);
        }
    }
}
