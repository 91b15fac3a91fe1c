/*
 * Moves a UI element vertically to show a 0 to 1 value: SetValue clamps the amount and places the
 * anchored y between _minY and _maxY, leaving x as it is.
 */
using UnityEngine;

public class ArrowIndicator : MonoBehaviour
{
    #region INSPECTOR_FIELDS

    [SerializeField] private float _maxY;
    [SerializeField] private float _minY;

    #endregion

    #region BEHAVIOUR_METHODS

    void Awake()
    {
        _rectTrns = GetComponent<RectTransform>();
    }

    #endregion

    #region PUBLIC_METHODS

    public void SetValue(float amount)
    {
        amount = Mathf.Clamp01(amount);
        var range = Mathf.Abs(_maxY - _minY);
        Vector2 pos = _rectTrns.anchoredPosition;
        // With _minY = -100, _maxY = 100 and an amount of 0.25, y = -100 + 200 * 0.25 = -50;
        // because the range is absolute, y always rises from _minY as the amount grows.
        pos.y = _minY + range * amount;
        _rectTrns.anchoredPosition = pos;
    }

    #endregion

    #region FIELDS

    private RectTransform _rectTrns;

    #endregion
}
