// Stand-in for the iTween add-on: MoveTo puts the object at its "position" at once, with no tween over time.
using System.Collections;
using UnityEngine;

public static class iTween {
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		target.transform.position = (Vector3)args["position"];
	}
}
