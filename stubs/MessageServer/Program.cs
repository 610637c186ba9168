// Stand-in for the game's message server (a game server that can't be had here): listens on a
// loopback port and takes addmessage.php?message=...&secret=...; with the secret that it was started
// with, it keeps the message (prints it and appends it to messages.txt) and answers OK, else an error.
// Usage: MessageServer PORT [SECRET]. The game reaches it through http_proxy=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Net;
using System.Text;

public static class MessageServer
{
	public static void Main(string[] args)
	{
		Serve(int.Parse(args[0]), args.Length > 1 ? args[1] : "YOUR_SECRET_KEY", "messages.txt");
	}

	public static void Serve(int port, string secret, string file)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://+:" + port + "/");
		listener.Start();
		Console.WriteLine("message server on port " + port);
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string message = context.Request.QueryString["message"];
			bool ok = context.Request.Url.AbsolutePath.EndsWith("/addmessage.php") && message != null && context.Request.QueryString["secret"] == secret;
			if (ok)
			{
				Console.WriteLine("message: " + message);
				File.AppendAllText(file, message + Environment.NewLine);
			}
			context.Response.StatusCode = ok ? 200 : 403;
			byte[] body = Encoding.UTF8.GetBytes(ok ? "OK" : "wrong secret or request");
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
