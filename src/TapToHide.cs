/*
 * Deactivates its own GameObject as soon as a pointer is pressed on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapToHide : MonoBehaviour, IPointerDownHandler
{
	public void OnPointerDown(PointerEventData eventData)
    {
		gameObject.SetActive (false);
	}
}
