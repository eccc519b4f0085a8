using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T> {
	
	// Static instance of type T which exists.
	// This can be accessed by any class that inherits.
	public static T Instance { get; private set; }
	
	// The first instance to wake up becomes the shared instance.
	protected virtual void Awake() {
		// Later instances leave the first in place, so only the earliest Awake wins.
		if (Instance == null) {
			Instance = (T)this;
		}
	}
}
