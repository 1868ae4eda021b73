// Stand-in for the Zipper native unzip plugin: extracts an archive into the folder that holds it,
// handing on to System.IO.Compression. Existing files are overwritten.
using System.IO;
using System.IO.Compression;
using UnityEngine;

public static class Zipper {

	public static void UnZip(string path){
		string dir = Path.GetFullPath(Path.GetDirectoryName(path));
		int count = 0;
		using (ZipArchive zip = ZipFile.OpenRead(path)) {
			foreach (ZipArchiveEntry entry in zip.Entries) {
				string target = Path.GetFullPath(Path.Combine(dir, entry.FullName));
				if (!target.StartsWith(dir + Path.DirectorySeparatorChar)) {
					continue;
				}
				if (entry.Name == string.Empty) {
					Directory.CreateDirectory(target);
					continue;
				}
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				entry.ExtractToFile(target, true);
				count++;
			}
		}
		Debug.Log("Zipper.UnZip: " + path + " (" + count + " files)");
	}
}
