using System.Collections.Generic;

namespace SylaRiaFramework {

	/// <summary>
	/// The game's server (AMS): its URLs and the configuration it sent.
	/// </summary>
	public static class Server {

		public const string AMS_DOWNLOAD = "http://ams.example/ams/download";
		public const string AMS_TIME = "http://ams.example/ams/time";
		public const string AMS_LOCAL_TO_SERVER = "http://ams.example/ams/local_to_server";
		public const string AMS_SERVER_TO_LOCAL = "http://ams.example/ams/server_to_local";

		// Filled by App.Init from the downloaded conf.
		internal static Dictionary<string, string> binds = new Dictionary<string, string>();

		// The value bound to key, or an empty string when the conf has none.
		public static string GetBind(string key) {
			string value;
			if (binds.TryGetValue(key, out value)) {
				return value;
			}
			return string.Empty;
		}
	}
}
