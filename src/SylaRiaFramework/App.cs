using UnityEngine;
using System.IO;

namespace SylaRiaFramework {

	/// <summary>
	/// The app's name, its configuration file and the flags shared by the ad and share scripts.
	/// </summary>
	public static class App {

		public static string name = "labyrinth";
		public static string confFileName = "conf";
		public static bool isPostBonus;
		public static int stockTapPoints;

		static int page_trans_cnt;

		// Binds the "key,value" lines of the conf the server sent; a value may hold commas.
		public static void Init () {
			string path = Application.persistentDataPath + "/" + confFileName + ".txt";
			Server.binds.Clear();
			if (!File.Exists(path)) {
				Debug.Log("App.Init : not found conf : " + path);
				return;
			}
			string[] lines = File.ReadAllText(path).Replace("\r", "").Split('\n');
			foreach (string line in lines) {
				int comma = line.IndexOf(',');
				if (comma >= 0) {
					Server.binds[line.Substring(0, comma)] = line.Substring(comma + 1);
				}
			}
		}

		// Counts page changes as Game counts stage ends: true, and the count restarts, when it
		// reaches the conf's page_trans_interstitial_cnt.
		public static bool IsPageTransInterstitialShow () {
			page_trans_cnt++;

			int cnt = 1;
			if (!int.TryParse(Server.GetBind("page_trans_interstitial_cnt"), out cnt)) {
				cnt = 1;
			}

			Debug.Log("page interstitial:now_cnt=" + page_trans_cnt + "/server_cnt=" + cnt);

			if (page_trans_cnt >= cnt) {
				page_trans_cnt = 0;
				return true;
			}
			return false;
		}
	}
}
