/*
 * Casts a spell for one player. It spawns the cast particle at that player's position and
 * rotation, plays the transform sound, and instantiates spell prefab i at this object's transform,
 * stamping its Spell component with the caster's playerId.
 */
using UnityEngine;

public class SpellController : MonoBehaviour {
    public PlayerController playerController;
    public GameObject particleCast;
    public GameObject[] spells;
    public AudioClip transformSound;
    private AudioSource audioSource;

    // Use this for initialization
    void Start() {
        audioSource = this.GetComponent<AudioSource>();
    }

    /// <summary>
    /// i indexes spells and playerId indexes playerController.currentPlayers; neither is
    /// range-checked.
    /// </summary>
    public void CastSpell(int i, int playerId) {
        Instantiate(particleCast, playerController.currentPlayers[playerId].transform.position, playerController.currentPlayers[playerId].transform.rotation);
        audioSource.PlayOneShot(transformSound);
        GameObject spell = Instantiate(spells[i], this.transform.position, this.transform.rotation);
        spell.GetComponent<Spell>().playerId = playerId;
    }
}
