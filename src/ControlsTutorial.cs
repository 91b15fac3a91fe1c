/*
 * Shows a fading tutorial caption at the top centre of the screen and locks the cursor on clicks.
 * HintManagement triggers set the message and the visible flag. OnGUI fades the alpha in or out at
 * 0.5 per second and draws the label on every GUI pass.
 */
using UnityEngine;

public class ControlsTutorial : MonoBehaviour 
{

	private bool showMsg;
	private string message = string.Empty;
	private Rect textArea;
	private GUIStyle style;
	private Color textColor;
	private int w = 550;
	private int h = 100;

	void Awake () 
	{
		style = new GUIStyle();
		style.alignment = TextAnchor.MiddleCenter;
		style.fontSize = 36;
		style.wordWrap = true;
		textColor = Color.white;
		textColor.a = 0f;
		// The 550 by 100 box is centred using the screen width read in Awake; a later resize does
		// not move it.
		textArea = new Rect((Screen.width - w)/2, 0, w, h);
	}

	void Update () 
	{
		if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1))
		{
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
		}
		// Escape makes the cursor visible but leaves it locked.
		if (Input.GetKeyDown ("escape"))
		{
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = true;
		}
	}

	void OnGUI()
	{
		if( showMsg ){
			if( textColor.a <= 1 ){
				// The check comes before the increment, so alpha can end slightly above 1; at 0.5
				// per second a full fade takes about two seconds.
				textColor.a += 0.5f *Time.deltaTime;
			}
		}
		else{
			if( textColor.a > 0 ){
				textColor.a -= 0.5f *Time.deltaTime;
			}
		}

		style.normal.textColor = textColor;
		GUI.Label(textArea, message, style);
	}

	public void setShowMsg( bool show)
	{
		showMsg = show;
	}

	public void setMessage( string msg )
	{
		message = msg;
	}
}
