using UnityEngine;

public class SpellRevive : MonoBehaviour {
    public float destroyDelay;
    private float destroyTime;

    // Use this for initialization
    void Start() {
        // The comparison below is strict, so even a zero delay keeps the object for at least one
        // frame.
        destroyTime = Time.time + destroyDelay;
    }

    // Update is called once per frame
    void Update() {
        if (Time.time > destroyTime) {
            Destroy(this.gameObject);
        }
    }
}
