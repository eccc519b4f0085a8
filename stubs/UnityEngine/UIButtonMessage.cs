// Stand-in for NGUI's UIButtonMessage: a click on the button calls functionName on target, as the scene wires it.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick () {
		target.SendMessage (functionName);
	}
}
