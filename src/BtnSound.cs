/*
 * A UI click or mouse press calls ChangUISound on the main camera's ControlSoundMusic; clicks also
 * print.
 */
using UnityEngine;

public class BtnSound : MonoBehaviour {

	void OnClick () {
		ControlSoundMusic sound = Camera.main.GetComponent<ControlSoundMusic>();
		sound.ChangUISound ();
		print ("sound ");
	}
	
	void OnMouseDown () {
		ControlSoundMusic sound = Camera.main.GetComponent<ControlSoundMusic>();
		sound.ChangUISound ();
	}
}
