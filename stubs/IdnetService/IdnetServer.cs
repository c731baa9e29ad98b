// Stand-in for the id.net sign-in, saved-data and leaderboard web service, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class IdnetServer
{
	private class User
	{
		public string Pid, Email, Nickname, Password;
		public Dictionary<string, string> Saved = new Dictionary<string, string>();
	}

	private class Session
	{
		public User User;
		public string AppId;
	}

	private class Best
	{
		public User User;
		public long Score;
		public long Order;
	}

	private static readonly JsonSerializerOptions writeOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	private readonly object gate = new object();
	private readonly List<User> users = new List<User>();
	private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
	// app id -> user pid -> best score
	private readonly Dictionary<string, Dictionary<string, Best>> scores = new Dictionary<string, Dictionary<string, Best>>();
	private int nextPid = 1;
	private long nextOrder = 1;

	private readonly HttpListener listener = new HttpListener();

	public static IdnetServer Start(int port)
	{
		var server = new IdnetServer();
		server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.listener.Start();
		new Thread(server.AcceptLoop) { IsBackground = true, Name = "IdnetServer" }.Start();
		return server;
	}

	// Serves on the port given until it is stopped.
	public static void Main(string[] args)
	{
		Start(int.Parse(args[0]));
		Console.WriteLine("id.net stand-in on http://127.0.0.1:" + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	private void AcceptLoop()
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			ThreadPool.QueueUserWorkItem(_ => Serve(context));
		}
	}

	private void Serve(HttpListenerContext context)
	{
		try
		{
			string answer;
			int status = 200;
			var request = context.Request;
			string path = request.Url.AbsolutePath;
			if (request.HttpMethod == "POST" && path.StartsWith("/api/user_data/") || request.HttpMethod == "POST" && path == "/api/score.json")
			{
				string text;
				using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
					text = reader.ReadToEnd();
				answer = HandlePost(path, ReadBody(text));
			}
			else if (request.HttpMethod == "GET" && path == "/api/v1/json/leaderboard")
				answer = Leaderboard(request.QueryString["client_id"] ?? "");
			else
				answer = null;
			if (answer == null)
			{
				status = 404;
				answer = Error("not found");
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
		catch (Exception)
		{
			try { context.Response.Abort(); } catch (Exception) { }
		}
	}

	// A body that is not a JSON object counts as an empty one.
	private static JsonObject ReadBody(string text)
	{
		try { return JsonNode.Parse(text) as JsonObject ?? new JsonObject(); }
		catch (JsonException) { return new JsonObject(); }
	}

	// A string field; missing, null or not a string gives null.
	private static string Field(JsonObject body, string name)
	{
		return body.TryGetPropertyValue(name, out JsonNode value) && value is JsonValue v && v.TryGetValue(out string s) ? s : null;
	}

	private static string Write(JsonNode node)
	{
		return node.ToJsonString(writeOptions);
	}

	private static string Error(string message)
	{
		return Write(new JsonObject { ["error"] = message });
	}

	private static JsonObject UserJson(User user)
	{
		return new JsonObject { ["email"] = user.Email, ["nickname"] = user.Nickname, ["pid"] = user.Pid };
	}

	private string HandlePost(string path, JsonObject body)
	{
		lock (gate)
		{
			switch (path)
			{
				case "/api/user_data/register": return Register(body);
				case "/api/user_data/login": return Login(body);
				case "/api/user_data/submit": return Submit(body);
				case "/api/user_data/retrieve": return Retrieve(body);
				case "/api/user_data/remove": return Remove(body);
				case "/api/score.json": return PostScore(body);
				default: return null;
			}
		}
	}

	private User FindByEmail(string email)
	{
		return users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
	}

	private string Register(JsonObject body)
	{
		string email = Field(body, "email"), nickname = Field(body, "nickname"), password = Field(body, "password");
		var errors = new JsonObject();
		if (string.IsNullOrEmpty(email))
			errors["email"] = new JsonArray("can't be blank");
		else if (FindByEmail(email) != null)
			errors["email"] = new JsonArray("has already been taken");
		if (string.IsNullOrEmpty(nickname))
			errors["nickname"] = new JsonArray("can't be blank");
		if (string.IsNullOrEmpty(password))
			errors["password"] = new JsonArray("can't be blank");
		if (errors.Count > 0)
			return Write(new JsonObject { ["errors"] = errors });
		var user = new User { Pid = (nextPid++).ToString(), Email = email, Nickname = nickname, Password = password };
		users.Add(user);
		return Write(new JsonObject { ["user"] = UserJson(user) });
	}

	private string Login(JsonObject body)
	{
		string email = Field(body, "login"), password = Field(body, "password");
		User user = email == null ? null : FindByEmail(email);
		if (user == null || password != user.Password)
			return Error("Invalid email or password");
		string key = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
		sessions[key] = new Session { User = user, AppId = Field(body, "app_id") ?? "" };
		return Write(new JsonObject { ["sessionKey"] = key, ["user"] = UserJson(user) });
	}

	private Session FindSession(JsonObject body)
	{
		string key = Field(body, "session");
		return key != null && sessions.TryGetValue(key, out Session session) ? session : null;
	}

	// Runs act on the session user's saved keys and the body's key: an unknown session, or a key
	// that act doesn't find (null answer), is an error.
	private string WithKey(JsonObject body, Func<Dictionary<string, string>, string, JsonObject> act)
	{
		Session session = FindSession(body);
		if (session == null)
			return Error("Invalid session");
		string key = Field(body, "key");
		JsonObject answer = key == null ? null : act(session.User.Saved, key);
		return answer == null ? Error("Key not found") : Write(answer);
	}

	private string Submit(JsonObject body)
	{
		return WithKey(body, (saved, key) =>
		{
			saved[key] = Field(body, "value") ?? "";
			return new JsonObject { ["status"] = "ok" };
		});
	}

	private string Retrieve(JsonObject body)
	{
		return WithKey(body, (saved, key) => saved.TryGetValue(key, out string value) ? new JsonObject { ["jsondata"] = value } : null);
	}

	private string Remove(JsonObject body)
	{
		return WithKey(body, (saved, key) => saved.Remove(key) ? new JsonObject { ["status"] = "ok" } : null);
	}

	// A JSON integer is recorded; anything else answers false.
	private string PostScore(JsonObject body)
	{
		Session session = FindSession(body);
		if (session == null)
			return Error("Invalid session");
		long score = 0;
		bool ok = body.TryGetPropertyValue("score", out JsonNode node) && node is JsonValue value
			&& value.GetValueKind() == JsonValueKind.Number && long.TryParse(value.ToJsonString(), out score);
		if (ok)
		{
			if (!scores.TryGetValue(session.AppId, out var board))
				scores[session.AppId] = board = new Dictionary<string, Best>();
			if (!board.TryGetValue(session.User.Pid, out Best best) || score > best.Score)
				board[session.User.Pid] = new Best { User = session.User, Score = score, Order = nextOrder++ };
		}
		return ok ? "true" : "false";
	}

	private string Leaderboard(string appId)
	{
		var data = new JsonArray();
		lock (gate)
		{
			if (scores.TryGetValue(appId, out var board))
			{
				foreach (Best best in board.Values.OrderByDescending(b => b.Score).ThenBy(b => b.Order))
				{
					var user = new JsonObject { ["id"] = best.User.Pid, ["nickname"] = best.User.Nickname };
					data.Add(new JsonObject { ["user"] = user, ["score"] = best.Score });
				}
			}
		}
		return Write(new JsonObject { ["data"] = data });
	}
}
