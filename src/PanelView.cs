using UnityEngine;

/// <summary>
/// The friends list panel.
/// </summary>
public class PanelView : Singleton<PanelView> {

	public GameObject panel;
	
	public void ShowOut () {
		panel.SetActive (false);
	}
}
