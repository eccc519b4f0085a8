using UnityEngine;
using System;
using System.Net;

/// <summary>
/// The friends list: the farms on the game's server and their players' names, in the same order.
/// </summary>
public class LoadNameView : Singleton<LoadNameView> {

	// The game's server; by default the stand-in on this machine.
	public static string url = "http://localhost:8765/";
	
	public UILabel[] labels;
	public string[] content = new string[0];
	public string[] names = new string[0];
	
	void Start () {
		if (CheckForInternetConnection ()) {
			string list;
			using (WebClient client = new WebClient ()) {
				client.Encoding = System.Text.Encoding.UTF8;
				list = client.DownloadString (url);
			}
			string[] lines = list.Split (new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			content = new string[lines.Length];
			names = new string[lines.Length];
			for (int i = 0; i < lines.Length; i++) {
				// One farm a line: the player's name, a tab, the farm.
				string[] player = lines[i].Split ('\t');
				names[i] = player[0];
				content[i] = player[1];
				if (i < labels.Length) {
					labels[i].text = names[i];
				}
			}
		}
	}
	
	public static bool CheckForInternetConnection () {
		try {
			using (WebClient client = new WebClient ()) {
				client.DownloadString (url);
				return true;
			}
		} catch (Exception) {
			return false;
		}
	}
}
