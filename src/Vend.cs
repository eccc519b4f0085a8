/*
 * A click clears MenuManager.isDelete and passes the parent's name with -1 to Check.
 */
using UnityEngine;

public class Vend : MonoBehaviour {
	
	void OnClick () {
		Singleton<MenuManager>.Instance.isDelete = false;
		Singleton<MenuManager>.Instance.Check(transform.parent.gameObject.name, -1);
	}
}
