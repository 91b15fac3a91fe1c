/*
 * One layer of the scrolling menu background. Each frame it shifts its anchored x forward or
 * backward at the speed HeadMenuBack.GetSpeed gives for its _layerIndex. The direction comes from
 * HeadMenuBack's SetDirectionEvent, which Start subscribes to.
 */
using UnityEngine;

public class MenuBack : MonoBehaviour
{
    #region INSPECTOR_FIELDS

    [SerializeField] private int _layerIndex;

    #endregion

    #region BEHAVIOUR_METHODS

    protected virtual void Awake()
    {
        RectTrns = this.GetComponent<RectTransform>();
    }

    protected virtual void Start()
    {
        // HeadMenuBack.Instance must already be set when this runs, or the subscription throws.
        HeadMenuBack.Instance.SetDirectionEvent += SetDirection;
    }

    protected virtual void Update()
    {
        Vector2 anchPos = RectTrns.anchoredPosition;

        if(!MovingBackward)
        {
            // Movement is scaled per second: at speed 400 and a 0.02 s frame the layer moves 8
            // units.
            anchPos.x += Time.deltaTime * HeadMenuBack.Instance.GetSpeed(_layerIndex);
        }
        else
        {
            anchPos.x -= Time.deltaTime * HeadMenuBack.Instance.GetSpeed(_layerIndex);
        }

        RectTrns.anchoredPosition = anchPos;
    }

    #endregion

    #region PUBLIC_METHODS

    public virtual void SetDirection(bool backward)
    {
        MovingBackward = backward;
    }

    #endregion

    #region FIELDS

    protected RectTransform RectTrns;
    protected bool MovingBackward;

    #endregion
}
