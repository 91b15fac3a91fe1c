/*
 * Drives a filled Image as a progress bar: SetValue writes the amount straight to fillAmount,
 * which Unity keeps within 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomSlider : MonoBehaviour
{
	#region BEHAVIOUR_METHODS

	void Awake()
	{
		_img = GetComponent <Image> ();
	}

	#endregion

	#region PUBLIC_METHODS

	public void SetValue(float amount)
    {
        _img.fillAmount = amount;
    }

    #endregion

    #region FIELDS

    private Image _img;

    #endregion
}
