// Stand-in for the Parse REST API (api.parse.com): an HttpListener on 127.0.0.1 at a free port that stores
// what "PUT /1/classes/CLASS/ID" sends into the in-memory Parse objects and answers {"updatedAt": ...}; each request printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using Facebook.MiniJSON;

namespace Parse
{
	public static class ParseServer
	{
		static HttpListener listener;
		static string baseUrl;

		// Starts the endpoint once and returns its base URL, e.g. "http://127.0.0.1:40123/".
		public static string Start ()
		{
			if (listener != null) return baseUrl;
			TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop ();
			baseUrl = "http://127.0.0.1:" + port + "/";
			listener = new HttpListener ();
			listener.Prefixes.Add (baseUrl);
			listener.Start ();
			new Thread (Serve) { IsBackground = true }.Start ();
			Console.WriteLine ("ParseServer: listening at " + baseUrl);
			return baseUrl;
		}

		static void Serve ()
		{
			while (true) {
				HttpListenerContext c = listener.GetContext ();
				string body = new StreamReader (c.Request.InputStream, Encoding.UTF8).ReadToEnd ();
				int status;
				string answer = Handle (c.Request, body, out status);
				Console.WriteLine ("ParseServer: " + c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " " + body + " -> " + status + " " + answer);
				byte[] bytes = Encoding.UTF8.GetBytes (answer);
				c.Response.StatusCode = status;
				c.Response.ContentType = "application/json";
				c.Response.OutputStream.Write (bytes, 0, bytes.Length);
				c.Response.Close ();
			}
		}

		static string Handle (HttpListenerRequest r, string body, out int status)
		{
			status = 401;
			if (string.IsNullOrEmpty (r.Headers ["X-Parse-Application-Id"])) return "{\"error\":\"unauthorized\"}";
			string[] seg = r.Url.AbsolutePath.Trim ('/').Split ('/');
			status = 404;
			if (r.HttpMethod != "PUT" || seg.Length != 4 || seg [0] != "1" || seg [1] != "classes") return "{\"code\":100,\"error\":\"unsupported request\"}";
			Dictionary<string, object> fields;
			try {
				using (JsonDocument doc = JsonDocument.Parse (body)) fields = Json.FromElement (doc.RootElement) as Dictionary<string, object>;
			} catch (JsonException) {
				fields = null;
			}
			status = 400;
			if (fields == null) return "{\"code\":107,\"error\":\"invalid JSON\"}";
			lock (ParseObject.store) {
				ParseObject o = ParseObject.Find (seg [2], seg [3]);
				if (o == null) {
					o = new ParseObject (seg [2]);
					o.ObjectId = seg [3];
					ParseObject.Add (o);
				}
				foreach (KeyValuePair<string, object> kv in fields) o.data [kv.Key] = kv.Value;
			}
			status = 200;
			return Json.Serialize (new Dictionary<string, object> { { "updatedAt", DateTime.UtcNow.ToString ("yyyy-MM-ddTHH:mm:ss.fffZ") } });
		}
	}
}
