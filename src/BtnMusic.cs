/*
 * A UI click or mouse press calls ChangUIMusic on the main camera's ControlSoundMusic component.
 */
using UnityEngine;

public class BtnMusic : MonoBehaviour {

	void OnClick(){
		ControlSoundMusic sound = Camera.main.GetComponent<ControlSoundMusic>();
		sound.ChangUIMusic ();
	}
	
	void OnMouseDown(){
		ControlSoundMusic sound = Camera.main.GetComponent<ControlSoundMusic>();
		sound.ChangUIMusic ();
	}
}
