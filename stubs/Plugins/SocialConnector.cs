// Stand-in for the SocialConnector share plugin: the phone's share sheet. A plain stand-in, not the
// plugin; it prints the post and whether the image file is there.
using System.IO;
using UnityEngine;

public static class SocialConnector {

	public enum ServiceType { Twitter, Facebook, Line }

	public static void PostMessage(ServiceType service, string text, string url, string imagePath){
		Debug.Log("SocialConnector.PostMessage " + service + ": text=" + text + " url=" + url
			+ " image=" + imagePath + (File.Exists(imagePath) ? " (found)" : " (missing)"));
	}
}
