using UnityEngine;

/// <summary>
/// The panel that offers a superhero armor for watching a video.
/// Its WATCH button calls AdsManager.ShowRewardedVideo with this panel.
/// </summary>
public class RewardedAdPanelScript : MonoBehaviour
{
    #region INSPECTOR_FIELDS

    [SerializeField] private GameObject _armorNotice;

    #endregion

    #region PUBLIC_METHODS

    /// <summary>
    /// Gives the reward: hides the panel and shows that the armor is set.
    /// </summary>
    public void OnVideoFinished()
    {
        // Both steps run after a finished or a failed video. _armorNotice must be set, or the
        // second step throws.
        gameObject.SetActive(false);
        _armorNotice.SetActive(true);
    }

    #endregion
}
