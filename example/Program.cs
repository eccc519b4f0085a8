// The start: loads the farm scene as the engine would, then reads commands from standard input, one a
// line, each followed by one frame: tap PATH, click PATH, send PATH METHOD [NUMBER], key KEYNAME [N],
// frame [N], show.
using System;
using System.IO;
using UnityEngine;

public static class Program {

	public static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Run (line, Console.Out);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	public static void Start () {
		Application.buildScene = Scene.Build;
		Application.LoadLevel (0);
		Application.RunFrame ();
	}

	public static void Run (string line, TextWriter output) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		switch (word.Length == 0 ? "" : word[0]) {
			case "tap":
			case "click":
			case "send":
				GameObject target = word.Length > 1 ? GameObject.Find (word[1]) : null;
				Collider collider = target == null ? null : target.GetComponent<Collider> ();
				if (target == null) {
					output.WriteLine ("unknown path: " + (word.Length > 1 ? word[1] : ""));
				} else if (collider != null && !collider.enabled) {
					// As with NGUI, an object whose collider is off is not reached.
				} else if (word[0] == "tap") {
					Input.mouseButtonDown = true;
					Input.mousePosition = target.transform.position;
					target.SendMessage ("OnMouseDown");
					target.SendMessage ("OnMouseUp");
				} else if (word[0] == "click") {
					target.SendMessage ("OnClick");
				} else if (word.Length > 2) {
					target.SendMessage (word[2], word.Length > 3 ? word[3] : null);
				}
				break;
			case "key":
				KeyCode key;
				if (word.Length > 1 && Enum.TryParse (word[1], out key)) {
					Input.keys.Add (key);
					frames = word.Length > 2 ? int.Parse (word[2]) : 1;
				} else {
					output.WriteLine ("unknown key: " + line);
				}
				break;
			case "frame":
				frames = word.Length > 1 ? int.Parse (word[1]) : 1;
				break;
			case "show":
				foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject> ()) {
					output.WriteLine (Describe (go));
				}
				break;
			case "":
				break;
			default:
				output.WriteLine ("unknown command: " + line);
				break;
		}
		for (int i = 0; i < frames; i++) {
			Application.RunFrame ();
		}
		Input.keys.Clear ();
		Input.held.Clear ();
		Input.mouseButtonDown = false;
	}

	// Its path, its position, and its label's text, its sprite's name or a muted sound.
	static string Describe (GameObject go) {
		string path = go.name;
		for (Transform parent = go.transform.parent; parent != null; parent = parent.parent) {
			path = parent.name + "/" + path;
		}
		UILabel label = go.GetComponent<UILabel> ();
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
		AudioSource audio = go.GetComponent<AudioSource> ();
		string what = label != null ? label.text : sprite != null && sprite.sprite != null ? sprite.sprite.name : audio != null && audio.mute ? "muted" : "";
		return (path + " " + go.transform.position + " " + what).TrimEnd ();
	}
}
