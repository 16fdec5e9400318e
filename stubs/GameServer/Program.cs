// Stand-in of the game's two web servers: wf.game-server.example (getip.php, index.php/ to register,
// login.php) and scores.example (getscores.php, setscore.php), a game's server and a sign-in service.
// The accounts are kept in memory. The game's WWW reaches it as its HTTP proxy (WWW_PROXY), so the
// requests come by the scripts' own URLs and are answered by their path.
// Usage: GameServer <url on loopback> <country code that getip.php answers>
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public sealed class GameServer
{
	sealed class Account
	{
		public int id;
		public string nickname, email, password, country;
		public int money, kills, deaths, won, lost, answerCorrect;
		public bool banned;
	}

	readonly List<Account> accounts = new List<Account>();
	public WebApplication App { get; private set; }

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8089", args.Length > 1 ? args[1] : "EG").App.WaitForShutdown();
	}

	/// <summary>The server's keeper bans an account.</summary>
	public void Ban(string email)
	{
		lock (accounts) accounts.Single(a => a.email == email).banned = true;
	}

	public static GameServer Start(string url, string country)
	{
		var server = new GameServer();
		var builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls(url);
		var app = server.App = builder.Build();
		app.MapGet("/getip.php", () => country);
		app.MapGet("/index.php/{*rest}", (HttpRequest r) => server.Register(r.Query["nickname"], r.Query["email"], r.Query["password"], r.Query["country"]));
		app.MapGet("/login.php", (HttpRequest r) => server.Login(r.Query["email"], r.Query["password"], r.Query["checkversion"]));
		app.MapGet("/getscores.php", (int gets) => server.Scores(gets));
		app.MapGet("/setscore.php", (HttpRequest r) => server.SetScore(r.Query));
		app.Start();
		return server;
	}

	string Register(string nickname, string email, string password, string country)
	{
		if (string.IsNullOrEmpty(nickname) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(country))
			return "Please fill in all the fields";
		lock (accounts)
		{
			if (accounts.Any(a => a.email == email)) return "This email is already registered";
			accounts.Add(new Account { id = accounts.Count + 1, nickname = nickname, email = email, password = password, country = country });
		}
		return "GoodY";
	}

	string Login(string email, string password, string version)
	{
		if (version != "2.1.0") return "Please update the game to version 2.1.0";
		lock (accounts)
		{
			Account a = accounts.FirstOrDefault(x => x.email == email && x.password == password);
			if (a == null) return "Wrong email or password";
			return string.Join(",", a.id, a.money, a.country, a.nickname, a.kills, a.won, a.deaths, a.lost, a.answerCorrect, a.banned ? 1 : 0, "TrueLogin");
		}
	}

	// Page N of the players by kills, five a page; a short last page is filled out with empty fields.
	string Scores(int page)
	{
		lock (accounts)
		{
			var rows = accounts.OrderByDescending(a => a.kills).Skip((page - 1) * 5).Take(5)
				.Select(a => string.Join(",", a.nickname, a.country, a.kills, a.deaths, a.won, a.lost)).ToList();
			if (page < 1 || rows.Count == 0) return "";
			while (rows.Count < 5) rows.Add(",,,,,");
			return string.Join(",", rows);
		}
	}

	string SetScore(IQueryCollection q)
	{
		lock (accounts)
		{
			Account a = accounts.FirstOrDefault(x => x.nickname == q["nickname"]);
			if (a == null) return "No such player";
			if (int.TryParse(q["score"], out int kills)) a.kills = kills;
			if (int.TryParse(q["death"], out int deaths)) a.deaths = deaths;
			if (int.TryParse(q["won"], out int won)) a.won = won;
			if (int.TryParse(q["lost"], out int lost)) a.lost = lost;
		}
		return "Done";
	}
}
