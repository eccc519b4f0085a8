using UnityEngine;

/// <summary>
/// Info panel of a growing tree: seconds left of the whole.
/// </summary>
public class Plan : Singleton<Plan> {

	public GameObject panel;
	public UILabel label;
	
	public void FruitTree (GameObject tree, int timeEnd, int totalTime, int x, int y) {
		panel.SetActive (true);
		panel.transform.position = tree.transform.position + new Vector3 (x, y, 0);
		label.text = timeEnd + " / " + totalTime;
	}
	
	public void UnLock () {
		panel.SetActive (false);
	}
}
