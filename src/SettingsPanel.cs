/*
 * Connects the sound and music controls to SoundManager. Start reads the current volumes to set
 * the sliders, the on flags and the group alpha, then attaches the listeners. A group is drawn at
 * half alpha while its volume is zero. Dragging a slider sets that volume and flag. A button
 * toggles between 0 and full volume and moves its slider to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanel : MonoBehaviour
{
	#region INSPECTOR_FIELDS

	public Button SoundButton;
	public Button MusicButton;
	public Slider SoundSlider;
	public Slider MusicSlider;
	public CanvasGroup SoundGroup;
	public CanvasGroup MusicGroup;

	#endregion

	#region BEHAVIOUR_METHODS

	#region UNITY_METHODS

	void Start()
	{
		InitInterface ();
	}

	#endregion

	#endregion

	#region PRIVATE_METHODS

	/// <summary>
	/// Sets up the UI parts of settings panel.
	/// </summary>
	private void InitInterface()
	{
		// Interface requires sound manager to initialize
		if (SoundManager.Instance)
		{
			// Any nonzero volume counts as on, so the first button press mutes.
			_isMusic = SoundManager.Instance.MusicVolume != 0;
			_isSound = SoundManager.Instance.SoundVolume != 0;

			SoundGroup.alpha = _isSound ? 1.0f : 0.5f;
			MusicGroup.alpha = _isMusic ? 1.0f : 0.5f;

			// Set before the listeners are added, so these assignments do not call back into
			// SoundManager.
			SoundSlider.value = SoundManager.Instance.SoundVolume;
			MusicSlider.value = SoundManager.Instance.MusicVolume;

			SoundSlider.onValueChanged.AddListener (OnSoundSlider);
			MusicSlider.onValueChanged.AddListener (OnMusicSlider);

			SoundButton.onClick.AddListener (OnSound);
			MusicButton.onClick.AddListener (OnMusic);
		}
	}

	private void OnMusicSlider(float volume)
	{
		// Only exactly 0 counts as off; a drag down to 0.01 keeps the group fully opaque.
		if (volume > 0f)
		{
			_isMusic = true;
			SoundManager.Instance.SetMusicVolume (volume);
			MusicGroup.alpha = 1.0f;
		}
		else
		{
			_isMusic = false;
			SoundManager.Instance.SetMusicVolume (0.0f);
			MusicGroup.alpha = 0.5f;
		}
	}

	private void OnSoundSlider(float volume)
	{
		if (volume > 0f)
		{
			_isSound = true;
			SoundManager.Instance.SetSoundVolume (volume);
			SoundGroup.alpha = 1.0f;
		}
		else
		{
			_isSound = false;
			SoundManager.Instance.SetSoundVolume (0.0f);
			SoundGroup.alpha = 0.5f;
		}
	}

	private void OnMusic()
	{
		if (_isMusic)
		{
			_isMusic = false;
			SoundManager.Instance.SetMusicVolume (0.0f);
			MusicGroup.alpha = 0.5f;
			// Changing the slider value also fires OnMusicSlider, which sets the same 0 volume and
			// alpha again, so the result is unchanged.
			MusicSlider.value = 0;
		}
		else
		{
			_isMusic = true;
			// Turning music on sets full volume 1, not the level used before muting.
			SoundManager.Instance.SetMusicVolume (1.0f);
			MusicGroup.alpha = 1.0f;
			MusicSlider.value = 1;
		}
	}

	private void OnSound()
	{
		if (_isSound)
		{
			_isSound = false;
			SoundManager.Instance.SetSoundVolume (0.0f);
			SoundGroup.alpha = 0.5f;
			SoundSlider.value = 0;
		}
		else
		{
			_isSound = true;
			SoundManager.Instance.SetSoundVolume (1.0f);
			SoundGroup.alpha = 1.0f;
			SoundSlider.value = 1;
		}
	}

	#endregion

	#region FIELDS

	private bool _isSound;
	private bool _isMusic;

	#endregion
}
