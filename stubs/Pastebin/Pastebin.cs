// Stand-in for pastebin's paste API, which can't be reached from here: a program of its own that takes
// POST /api/api_post.php at the port given first and keeps each paste in the folder given second.
// A run points the game's requests here with http_proxy=http://127.0.0.1:PORT.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

public class Pastebin
{
	public static void Main(string[] args)
	{
		string folder = args[1];
		Directory.CreateDirectory(folder);
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://*:" + args[0] + "/");
		listener.Start();
		Console.WriteLine("Pastebin stand-in on port " + args[0] + ", pastes in " + Path.GetFullPath(folder));
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string answer = "Not found";
			if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/api/api_post.php")
			{
				NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
				// No api_dev_key is checked here; pastebin's API refuses a request without a valid
				// one.
				if (form["api_option"] != "paste")
				{
					answer = "Bad API request, invalid api_option";
				}
				else if (string.IsNullOrEmpty(form["api_paste_code"]))
				{
					answer = "Bad API request, api_paste_code was empty";
				}
				else
				{
					string id = Guid.NewGuid().ToString("N").Substring(0, 8);
					File.WriteAllText(Path.Combine(folder, id + " " + (form["api_paste_name"] ?? "Untitled").Replace('/', '_') + ".txt"), form["api_paste_code"]);
					answer = "http://" + context.Request.Url.Host + "/" + id;
					Console.WriteLine("Paste " + id + ": " + form["api_paste_name"]);
				}
			}
			else
			{
				context.Response.StatusCode = 404;
			}
			byte[] body = Encoding.UTF8.GetBytes(answer);
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
