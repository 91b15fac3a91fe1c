/*
 * Trigger zone for the tutorial. The first time the Player-tagged object enters, it shows its
 * message through the parent's ControlsTutorial. When that object leaves, it hides the message
 * again and destroys itself.
 */
using UnityEngine;

public class HintManagement : MonoBehaviour 
{
	private GameObject player;
	public string message = string.Empty;
	private bool used;
	private ControlsTutorial manager;

	void Awake () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		// The ControlsTutorial must be on the direct parent.
		manager = transform.parent.GetComponent<ControlsTutorial>();
	}

	void OnTriggerEnter(Collider other) 
	{
		if( other.gameObject == player && !used)
		{
			manager.setShowMsg(true);
			manager.setMessage(message);
			used = true;
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if( other.gameObject == player )
		{
			manager.setShowMsg(false);
			Destroy(this.gameObject);
		}
	}
}
