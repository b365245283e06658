// Plain stand-in for the game's high-score web service (not the service itself): an HttpListener
// on a loopback port that its caller chooses, answering the two calls TimerScript makes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HighScores
{
	public class HighScoreService : IDisposable
	{
		public record Score(int id, int progress, int time, int eventId);

		readonly HttpListener listener = new HttpListener();
		readonly List<Score> scores = new List<Score>();
		int sessions;

		/// <summary>Where TimerScript.ScoreURL points.</summary>
		public string Url { get; }

		public HighScoreService(int port)
		{
			Url = "http://localhost:" + port + "/highscores/index.php/highscores/";
			listener.Prefixes.Add(Url);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		/// <summary>A loopback port that nothing listens on now.</summary>
		public static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>The scores received so far, in order.</summary>
		public Score[] Scores
		{
			get { lock (scores) return scores.ToArray(); }
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				var request = context.Request;
				string body = "";
				switch (request.Url.AbsolutePath.Substring(request.Url.AbsolutePath.LastIndexOf('/') + 1))
				{
					case "create_session":
						body = Interlocked.Increment(ref sessions).ToString();
						break;
					case "set_score":
						var q = request.QueryString;
						var score = new Score(int.Parse(q["id"]), int.Parse(q["progress"]), int.Parse(q["time"]), int.Parse(q["event"]));
						lock (scores) scores.Add(score);
						Console.WriteLine("high scores: received session " + score.id + ", score " + score.progress
							+ ", time " + score.time + " s, event " + score.eventId);
						break;
					default:
						context.Response.StatusCode = 404;
						break;
				}
				var bytes = Encoding.UTF8.GetBytes(body);
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		public void Dispose() => listener.Close();
	}
}
