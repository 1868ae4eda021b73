// Stands in for the Unity engine: WWW and WWWForm (real HTTP on a background thread) and the Android Java bridge (prints what it is asked).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine {
	public sealed class WWWForm {
		internal List<string> fields = new List<string>();
		public void AddField(string fieldName, string value) { fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
	}

	// GET, or POST of the form (application/x-www-form-urlencoded); the proxy is the system's (http_proxy under Mono).
	public sealed class WWW : IDisposable {
		public readonly string url;
		volatile bool done;
		string errorText;
		byte[] data = new byte[0];
		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, form.data) { }
		WWW(string url, byte[] post) {
			this.url = url;
			new Thread(() => Fetch(post)) { IsBackground = true }.Start();
		}
		void Fetch(byte[] post) {
			try {
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
				if (post != null) {
					req.Method = "POST";
					req.ContentType = "application/x-www-form-urlencoded";
					req.ContentLength = post.Length;
					using (Stream s = req.GetRequestStream()) s.Write(post, 0, post.Length);
				}
				using (WebResponse resp = req.GetResponse()) data = Read(resp);
			} catch (WebException x) {
				HttpWebResponse resp = x.Response as HttpWebResponse;
				if (resp != null) { errorText = (int)resp.StatusCode + " " + resp.StatusDescription; data = Read(resp); resp.Close(); }
				else errorText = x.Message;
			} catch (Exception x) {
				errorText = x.Message;
			}
			done = true;
		}
		static byte[] Read(WebResponse resp) {
			using (Stream s = resp.GetResponseStream()) using (MemoryStream m = new MemoryStream()) { s.CopyTo(m); return m.ToArray(); }
		}
		public bool isDone { get { return done; } }
		// Null until done and on success; the message on failure (also for a status other than 2xx).
		public string error { get { return done ? errorText : null; } }
		public byte[] bytes { get { return done ? data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public void Dispose() { }
	}

	// The phone is not here: each call prints one line saying what was asked.
	public class AndroidJavaObject : IDisposable {
		internal string what;
		protected AndroidJavaObject() { }
		public AndroidJavaObject(string className, params object[] args) {
			what = className;
			Console.Out.WriteLine("AndroidJavaObject new " + className + "(" + Args(args) + ")");
		}
		internal static string Args(object[] args) {
			if (args == null) return "";
			return string.Join(", ", Array.ConvertAll(args, a => a is string ? "\"" + a + "\"" : a is AndroidJavaObject ? ((AndroidJavaObject)a).what : a == null ? "null" : a.ToString()));
		}
		T Answer<T>(string call) {
			if (typeof(T) != typeof(AndroidJavaObject)) return default(T);
			AndroidJavaObject o = new AndroidJavaObject { what = call };
			return (T)(object)o;
		}
		public void Call(string methodName, params object[] args) { Console.Out.WriteLine("AndroidJavaObject " + what + "." + methodName + "(" + Args(args) + ")"); }
		/// <summary>
		/// Only prints the call and returns default(T) (0, false or null) for any T but
		/// AndroidJavaObject, unlike Unity, which returns what the Java method gave back.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return Answer<T>(what + "." + methodName + "()"); }
		public T GetStatic<T>(string fieldName) {
			Console.Out.WriteLine("AndroidJavaObject " + what + ".GetStatic(" + fieldName + ")");
			return Answer<T>(what + "." + fieldName);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {
			what = className;
			Console.Out.WriteLine("AndroidJavaClass " + className);
		}
	}
}
