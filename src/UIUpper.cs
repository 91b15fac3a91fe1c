/*
 * Floats a damage label upward at one unit per second and removes it after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUpper : MonoBehaviour
{
	Transform tform;
	float lifeTime = 1;
	public Text damageText;
	float speed = 1;

	void Awake()
	{
		tform = transform;
	}

    void Update ()
    {

		Vector2 pos = tform.localPosition;
		pos.y += speed * Time.deltaTime;
		tform.localPosition = pos;

		// Called every frame, but the earliest scheduled Destroy wins, so the object goes one
		// second after the first Update.
		Destroy (this.gameObject, lifeTime);

	}
	
}
