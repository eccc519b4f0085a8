// Stand-in for the game's server, on this machine: it keeps the players' farms in memory. A request with a
// "content" query value stores that farm (with "gold") under the request's "name" header, in place of that
// player's last one; any other request answers every stored farm, one a line: name, a tab, content.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

public static class GameServer {

	// The port is the argument, by default the one LoadNameView.url names.
	public static void Main (string[] args) {
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add ("http://localhost:" + (args.Length > 0 ? args[0] : "8765") + "/");
		listener.Start ();
		Console.WriteLine ("game server on " + listener.Prefixes.First ());
		Dictionary<string, string[]> farms = new Dictionary<string, string[]> ();
		while (true) {
			HttpListenerContext context = listener.GetContext ();
			string content = context.Request.QueryString["content"];
			string answer = "ok";
			if (content != null) {
				farms[context.Request.Headers["name"] ?? ""] = new string[] { content, context.Request.QueryString["gold"] };
			} else {
				answer = string.Concat (farms.Select (farm => farm.Key + "\t" + farm.Value[0] + "\n"));
			}
			byte[] body = Encoding.UTF8.GetBytes (answer);
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.OutputStream.Write (body, 0, body.Length);
			context.Response.Close ();
		}
	}
}
