using UnityEngine;

/// <summary>
/// Manages the main menu: shows the loading progress on its bar.
/// </summary>
public class MenuManager : MonoBehaviour
{
    #region INSPECTOR_FIELDS

    /// <summary>
    /// This must be set before SetLoadingProgress is called, or that call throws.
    /// </summary>
    [SerializeField] private CustomSlider _loadingBar;

    #endregion

    #region BEHAVIOUR_METHODS

    void Awake()
    {
        Instance = this;
    }

    #endregion

    #region PUBLIC_METHODS

    /// <summary>
    /// Shows the loading progress, from 0 to 1, on the loading bar.
    /// </summary>
    public void SetLoadingProgress(float progress)
    {
        _loadingBar.SetValue(progress);
    }

    #endregion

    #region FIELDS

    /// <summary>
    /// Null until a MenuManager has woken.
    /// </summary>
    public static MenuManager Instance;

    #endregion
}
