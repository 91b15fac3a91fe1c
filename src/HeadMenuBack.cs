/*
 * Leading layer of the scrolling menu background. It registers itself as the shared Instance and
 * moves like any MenuBack. When its x reaches 0 or _moveDelta, it clamps the position and raises
 * SetDirectionEvent, which flips every subscribed layer, itself included, between forward and
 * backward. GetSpeed gives each layer its speed by index.
 */
using UnityEngine;

public class HeadMenuBack : MenuBack
{
	public delegate void EventContainer(bool direction);
    #region INSPECTOR_FIELDS

    [SerializeField] private float _moveSpeed = 20;
    [SerializeField] private int _moveDelta = 210;

    #endregion

    #region BEHAVIOUR_METHODS

    protected override void Awake()
    {
        base.Awake();
        // Set in Awake so that MenuBack.Start in every layer finds it when subscribing.
        Instance = this;
    }

    protected override void Update()
    {
        base.Update();

        Vector2 anchPos = RectTrns.anchoredPosition;

        if (anchPos.x >= _moveDelta)
        {
            anchPos.x = _moveDelta;
            RectTrns.anchoredPosition = anchPos;
            if (SetDirectionEvent != null)
            {
                SetDirectionEvent( true );
            }
        }
        else if (anchPos.x <= 0)
        {
            anchPos.x = 0;
            RectTrns.anchoredPosition = anchPos;
            if (SetDirectionEvent != null)
            {
                SetDirectionEvent( false );
            }
        }
    }

    #endregion

    #region PUBLIC_METHODS

    public float GetSpeed( int layerIndex )
    {
        // Speed falls with depth and is squared: with _moveSpeed 20, layer 0 gives 400, layer 4
        // gives (20 - 10)^2 = 100 and layer 8 gives 0.
        return Mathf.Pow(_moveSpeed - (_moveSpeed * (layerIndex / 8.0f)), 2);
    }

    #endregion

    #region FIELDS

    public static HeadMenuBack Instance;

    public event EventContainer SetDirectionEvent;

    #endregion
}
