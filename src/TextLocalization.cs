/*
 * Sets the Text on the same GameObject to the localized string for TextItem once, in Start; the
 * language is not checked again afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLocalization : MonoBehaviour
{
    #region INSPECTOR_FIELDS

    public LocalizationManager.TextItems TextItem;

    #endregion

    #region BEHAVIOUR_METHODS

    void Start()
    {
        _textUI = GetComponent<Text>();
        _textUI.text = LocalizationManager.GetText(TextItem);
    }

    #endregion

    #region FIELDS

    private Text _textUI;

    #endregion
}
