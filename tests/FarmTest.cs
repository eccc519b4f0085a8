using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The scene and the engine's state are shared, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's farm scene anew and feeds it the example's commands.
/// </summary>
public abstract class FarmTest {

	protected FarmTest () {
		PlayerPrefs.DeleteAll ();
		Program.Start ();
	}

	protected static void Run (params string[] lines) {
		foreach (string line in lines) {
			Program.Run (line, TextWriter.Null);
		}
	}

	protected static GameObject Find (string path) {
		return GameObject.Find (path);
	}

	protected static string Text (string path) {
		return Find (path).GetComponent<UILabel> ().text;
	}

	protected static string SpriteName (string path) {
		return Find (path).GetComponent<SpriteRenderer> ().sprite.name;
	}

	protected static GameManager Game { get { return Singleton<GameManager>.Instance; } }

	protected static CropManager Crop { get { return Singleton<CropManager>.Instance; } }

	// A game server stand-in on a free port, which LoadNameView.url then names.
	protected static void StartServer () {
		string port = FreePort ();
		new Thread (() => GameServer.Main (new string[] { port })) { IsBackground = true }.Start ();
		LoadNameView.url = "http://localhost:" + port + "/";
		for (int i = 0; i < 100 && !LoadNameView.CheckForInternetConnection (); i++) {
			Thread.Sleep (50);
		}
	}

	protected static void StopServer () {
		LoadNameView.url = "http://localhost:" + FreePort () + "/";
	}

	static string FreePort () {
		TcpListener listener = new TcpListener (IPAddress.IPv6Any, 0);
		listener.Server.DualMode = true;
		listener.Start ();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop ();
		return "" + port;
	}
}
