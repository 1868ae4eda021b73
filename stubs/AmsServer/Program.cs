// Stand-in for the game's server (AMS): answers the game's time, download and chip requests over
// plain HTTP on 127.0.0.1. Clients reach it through http_proxy, so request lines may carry full URLs.
// Usage: AmsServer.exe PORT [CONF_PATH]   (port 0 picks a free one; conf.txt beside the exe by default)
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AmsServer {
	public static class Program {
		static string confPath;
		static readonly Dictionary<string, int> chips = new Dictionary<string, int>();

		public static void Main(string[] args) {
			TcpListener listener = Start(int.Parse(args[0]), args.Length > 1 ? args[1] : null);
			Console.WriteLine("AMS listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>Listens on a background thread until the returned listener is stopped.</summary>
		public static TcpListener Start(int port, string conf) {
			confPath = conf ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf.txt");
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Thread t = new Thread(() => {
				try {
					while (true) {
						TcpClient c = listener.AcceptTcpClient();
						ThreadPool.QueueUserWorkItem(_ => Handle(c));
					}
				} catch (Exception) {
					// stopped
				}
			});
			t.IsBackground = true;
			t.Start();
			return listener;
		}

		static void Handle(TcpClient client) {
			using (client) {
				try {
					NetworkStream s = client.GetStream();
					s.ReadTimeout = 10000;
					string head = ReadHead(s);
					string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
					string[] req = lines[0].Split(' ');
					int length = 0;
					bool expect = false;
					foreach (string line in lines) {
						int i = line.IndexOf(':');
						if (i <= 0) continue;
						string name = line.Substring(0, i).Trim().ToLowerInvariant(), value = line.Substring(i + 1).Trim();
						if (name == "content-length") int.TryParse(value, out length);
						if (name == "expect" && value.ToLowerInvariant() == "100-continue") expect = true;
					}
					if (expect) Write(s, "HTTP/1.1 100 Continue\r\n\r\n");
					byte[] body = new byte[length];
					for (int n = 0; n < length; ) {
						int r = s.Read(body, n, length - n);
						if (r <= 0) break;
						n += r;
					}
					string target = req.Length > 1 ? req[1] : "/";
					Uri uri = new Uri(new Uri("http://localhost/"), target);
					Dictionary<string, string> fields = new Dictionary<string, string>();
					Parse(uri.Query.TrimStart('?'), fields);
					Parse(Encoding.UTF8.GetString(body), fields);

					StringBuilder log = new StringBuilder(req[0] + " " + uri.AbsolutePath);
					foreach (KeyValuePair<string, string> f in fields) log.Append(" " + f.Key + "=" + f.Value);
					Console.WriteLine(log);

					int status = 200;
					string type = "text/plain; charset=utf-8";
					byte[] answer = Answer(uri.AbsolutePath, fields, ref status, ref type);
					Write(s, "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type
						+ "\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
					s.Write(answer, 0, answer.Length);
					s.Flush();
				} catch (Exception e) {
					Console.WriteLine("error: " + e.Message);
				}
			}
		}

		static byte[] Answer(string path, Dictionary<string, string> fields, ref int status, ref string type) {
			string last = path.Substring(path.LastIndexOf('/') + 1);
			string uid;
			fields.TryGetValue("uid", out uid);
			uid = uid ?? string.Empty;
			if (last == "time") {
				return Text(DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
			}
			if (last == "local_to_server") {
				string v;
				int chip = 0;
				if (fields.TryGetValue("chip", out v)) int.TryParse(v, out chip);
				lock (chips) chips[uid] = chip;
				return Text("OK");
			}
			if (last == "server_to_local") {
				int chip;
				lock (chips) chips.TryGetValue(uid, out chip);
				return Text(chip.ToString());
			}
			string file;
			if (!fields.TryGetValue("filename", out file) || file == string.Empty) file = last;
			if (file == "conf.txt") {
				return File.ReadAllBytes(confPath);
			}
			if (file.EndsWith(".zip")) {
				type = "application/zip";
				return ShareZip();
			}
			status = 404;
			return Text("Not Found");
		}

		/// <summary>
		/// share/share000.jpg up to the stage count of the game's SaveData.csv (beside the exe), each a blank
		/// placeholder (just JPEG start and end markers).
		/// </summary>
		static byte[] ShareZip() {
			int count = int.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SaveData.csv")).Split(',')[1].Trim());
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true)) {
				for (int i = 0; i <= count; i++) {
					using (Stream e = zip.CreateEntry(string.Format("share/share{0:D3}.jpg", i)).Open()) {
						e.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }, 0, 4);
					}
				}
			}
			return ms.ToArray();
		}

		static void Parse(string form, Dictionary<string, string> fields) {
			foreach (string pair in form.Split('&')) {
				if (pair == string.Empty) continue;
				int i = pair.IndexOf('=');
				string k = i < 0 ? pair : pair.Substring(0, i), v = i < 0 ? string.Empty : pair.Substring(i + 1);
				fields[Unescape(k)] = Unescape(v);
			}
		}

		static string Unescape(string s) {
			return Uri.UnescapeDataString(s.Replace('+', ' '));
		}

		static string ReadHead(Stream s) {
			List<byte> bytes = new List<byte>();
			while (bytes.Count < 65536) {
				int b = s.ReadByte();
				if (b < 0) break;
				bytes.Add((byte)b);
				int n = bytes.Count;
				if (n >= 4 && bytes[n - 4] == '\r' && bytes[n - 3] == '\n' && bytes[n - 2] == '\r' && bytes[n - 1] == '\n') break;
			}
			return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r', '\n');
		}

		static byte[] Text(string text) {
			return Encoding.UTF8.GetBytes(text);
		}

		static void Write(Stream s, string text) {
			byte[] b = Encoding.ASCII.GetBytes(text);
			s.Write(b, 0, b.Length);
		}
	}
}
