// Stand-in of the web translation service that AutoTranslation and AutoTransDrpDown call: a small
// HTTP server on loopback. It answers GET /translate_a/single?...&sl=..&tl=..&q=.. with the service's
// nested-array JSON. No translation can be done here, so it answers the source text marked with the
// target language: "[fr] Play" for tl=fr&q=Play.
// Start: dotnet run --project stubs/TranslateServer -- 5080
using System;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public static class TranslateServer
{
	public static HttpListener Start(int port)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(() => Serve(listener));
		return listener;
	}

	static async Task Serve(HttpListener listener)
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			var query = context.Request.QueryString;
			bool ok = context.Request.Url.AbsolutePath == "/translate_a/single" && query["q"] != null;
			string q = JsonSerializer.Serialize(query["q"] ?? ""), sl = JsonSerializer.Serialize(query["sl"] ?? "");
			string answer = JsonSerializer.Serialize("[" + query["tl"] + "] " + query["q"]);
			byte[] body = Encoding.UTF8.GetBytes(ok ? "[[[" + answer + "," + q + ",null,null,1]],null," + sl + "]" : "[]");
			context.Response.StatusCode = ok ? 200 : 404;
			context.Response.ContentType = "application/json; charset=utf-8";
			await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
			context.Response.Close();
		}
	}

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
		Start(port);
		Console.WriteLine("Translation stand-in on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
		Task.Delay(-1).Wait();
	}
}
