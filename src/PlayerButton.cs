/*
 * A UI button that reports its press and release, tagged with its playerId, to PlayerController
 * for co-op hold-and-release input.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlayerButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public PlayerController playerController;
	public int playerId;

	public void OnPointerDown(PointerEventData data)
	{
		playerController.PlayerButtonDown(playerId);
	}

	public void OnPointerUp(PointerEventData data)
	{
		playerController.PlayerButtonUp(playerId);
	}
}
