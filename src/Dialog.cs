using UnityEngine;

/// <summary>
/// Shows its object's name, the message set on it, on its label.
/// </summary>
public class Dialog : MonoBehaviour {

	public UILabel label;
	
	void Update () {
		label.text = name;
	}
}
