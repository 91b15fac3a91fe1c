/*
 * Fills the pause panel's text fields from PlayerStats each time the panel is enabled, so the
 * values are current whenever it opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel : MonoBehaviour
{
	#region INSPECTOR_FIELDS

	[SerializeField] private Text _expText;
	[SerializeField] private Text _levelText;
	[SerializeField] private Text _moneyText;
    [SerializeField] private Text _missionsText;
	[SerializeField] private Text _hidObjText;
	[SerializeField] private Text _enemiesText;
	[SerializeField] private Text _civilianText;
	[SerializeField] private Text _statusText;

	#endregion

	#region BEHAVIOUR_METHODS

    void OnEnable()
    {
        _expText.text = ((int)PlayerStats.Exp).ToString();
		_levelText.text = PlayerStats.Level.ToString();
		_moneyText.text = PlayerStats.Money.ToString();
		// Shown as objects collected out of a fixed total of 20, for example 7/20.
		_hidObjText.text = PlayerStats.HiddenObjectsCollected + "/" + 20;
		_enemiesText.text = PlayerStats.EnemiesKilled.ToString();
		_civilianText.text = PlayerStats.CivilianKilled.ToString();
		// A status of 50 or more reads as Good and anything below as Evil, in the current
		// language.
		_statusText.text = LocalizationManager.GetText(
            (PlayerStats.Status >= 50) ?
			LocalizationManager.TextItems.Good :
			LocalizationManager.TextItems.Evil);
    }

    #endregion
}
