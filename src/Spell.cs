/*
 * Holds the id of the player a spell belongs to, hidden from the inspector.
 */
using UnityEngine;

public class Spell : MonoBehaviour
{
	[HideInInspector]
	public int playerId;
}
