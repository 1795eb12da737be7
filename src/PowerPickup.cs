/*
 * Inspector data for one spawnable power; its id also forms its PlayerPrefs unlock key.
 */
using UnityEngine;

[System.Serializable]
public class PowerPickup {
	public string id;
	public GameObject power;

	public bool isSpell;
    public int unlockScore;
}
