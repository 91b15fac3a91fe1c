using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Used for buttons to play a click sound.
/// </summary>
public class ButtonScript : MonoBehaviour, IPointerDownHandler
{
	/// <summary>
	/// The sound plays on press, not release. It is skipped silently when there is no SoundManager.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		if (SoundManager.Instance)
			SoundManager.Instance.PlaySound (SoundManager.SoundName.Click);
	}
}
