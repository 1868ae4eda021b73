/*
 * Boots the app by downloading a config file and game archives, syncing the player's chip balance
 * with a server and loading a start scene; it also rate-limits share rewards. Downloads use one
 * shared WWW slot: Download starts a request and sets status to 1, and Update polls it, writes the
 * file and sets status back to 0. Init waits on that flag between files. ServerToLocal and
 * LocalToServer each fetch server time with GetNowTime first, then sign their request with
 * EncryptRJ256 over uid, pass and that time. instance stays null until Awake runs.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using IgaworksUnityAOS;
using SylaRiaFramework;

public class ServerManager : MonoBehaviour {
	
	public GameObject admob;
	public GameObject igaworks;
	public GameObject tapjoy;
	public GameObject zucks;
	
	public string game_name;
	public static string static_game_name;
	public string[] read_file;
	
	public enum SceneSelector{
		S01_TITLE = 1,
		S02_SELECT = 2,
		S03_TUTORIAL = 3,
		S04_GAME = 4,
		S05_RESULT = 5,
		S06_SHOP = 6,
		S07_OPENING = 7,
	}
	/// <summary>
	/// Indexed by the OR of the target_scene values. Each enum value is 1 to 7, so any OR stays
	/// within 0 to 7 and inside this array.
	/// </summary>
	public string [] SceneSelectorName = {"", "01.title", "02.select", "03.tutorial", "04.game", "05.result", "06.shop", "07.opning"};
	public SceneSelector[] target_scene;
	
	
	string uid = string.Empty, pass = string.Empty, device = string.Empty, time = string.Empty, localImagePath = string.Empty;

    string sKy = "YOUR_32_BYTE_ENCRYPTION_KEY_HERE";
    string sIV = "YOUR_32_BYTE_IV_PLACEHOLDER_TEXT";

	/// <summary>
	/// The base is nine hours past the Unix epoch, so server seconds added to it read nine hours
	/// ahead of UTC in every formatted time below.
	/// </summary>
	static DateTime UNIX_EPOCH = new DateTime(1970,1,1,9,0,0,DateTimeKind.Utc);
	
	public static ServerManager instance = null;

    void Awake()
    {
        // Computed before the duplicate check, so even a copy about to be destroyed derives them.
        // Because key and IV are fixed, the same device gets the same pass on every run.
        uid = SystemInfo.deviceUniqueIdentifier;
        pass = EncryptRJ256(sKy, sIV, uid);
        device = SystemInfo.operatingSystem;


        if (instance != null)
        {
            //すでに同じシーンにScriptが存在する場合にはこのインスタンスを消す
            // 本来は、Destroy(instance.gameObject) だと、きちんとインスタンスが消えます(標準では)
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        //全体管理
        DontDestroyOnLoad(this.gameObject);

        localImagePath = Application.persistentDataPath + "/image";
        // Zero means no download is in flight; Download refuses to start while it is 1.
        status = 0;

        // IGAWORKSのセットアップ
        InitIGAWorks();
        StartCoroutine(Init()); // the start: nothing else starts Init
    }

    /*
     * IGAWORKSのセットアップ
     */
    private void InitIGAWorks(){
        TextAsset instanceText = Resources.Load<TextAsset>(@"Text/template_text/instance");
        Dictionary<string, string> data = new Dictionary<string, string>();
        // Carriage returns are stripped and the text is split on newlines. Each line's first two
        // comma-separated fields become a key and a value, shorter lines are skipped, and a
        // repeated key makes Dictionary.Add throw.
        string[] lines = instanceText.text.Replace("\r", "").Split("\n"[0]);
        
        foreach (string line in lines)
        {
            string[] cols = line.Split(","[0]);
            if (2 <= cols.Length)
            {
                data.Add(cols[0], cols[1]);
            }
        } // end foreach lines

        IgaworksUnityPluginAOS.InitPlugin();

        IgaworksUnityPluginAOS.Common.startApplication();

        IgaworksUnityPluginAOS.Common.startSession();
    } // end InitIGAWorks
	
	public int status;
	public IEnumerator Init () {


		
		static_game_name = this.game_name;
		//AMSからconf取得
		Download(SylaRiaFramework.Server.AMS_DOWNLOAD, App.confFileName + ".txt", "conf");
		// Download returns at once. This loop waits until Update clears status after success or
		// error, and IsDownloaded then tells the two apart by whether the file exists.
		while (status != 0) {
			yield return null;
		}
		if (!IsDownloaded(App.confFileName + ".txt")) {
			yield break;
		}
		//Viewのレイアウトをアプリ情報にセット
		App.Init();

        // The ad objects are enabled only after the config is on disk and App.Init has run.
        tapjoy.SetActive(true);
        igaworks.SetActive(true);
        zucks.SetActive(true);
        admob.SetActive(true);

        //AMSからゲーム情報ダウンロード
        for (int i = 0; i < read_file.Length; ++i) {
			// Download skips archives already on disk, so only missing ones are fetched; Update
			// unzips each one before the loop moves on.
			Download("http://files.example/spapp_gp/"+ game_name + "/" + read_file[i], read_file[i], "zip");
			while (status != 0) {
				yield return null;
			}
			if (!IsDownloaded(read_file[i])) {
				yield break;
			}
		}

        // ネットからの情報持ってくる
        // The chips are added to the loaded save, kept, and taken off the server, as Renew does.
        SaveManager.DataLoad();
        // ServerToLocal moves the server balance into the save. LocalToServer then sends
        // User.chip, which is zero after a successful pull apart from stored tap points, before
        // the save is written.
        yield return StartCoroutine(ServerToLocal());
        yield return StartCoroutine(LocalToServer());
        SaveManager.DataSave();
		// Example: target_scene {S01_TITLE} gives 1 and loads "01.title"; {S01_TITLE, S02_SELECT}
		// gives 3 and loads "03.tutorial"; an empty array gives 0 and the empty name.
		int bit = 0;
		foreach (SceneSelector scene in this.target_scene) {
			bit |= (int)scene;
		}
		Application.LoadLevel(SceneSelectorName[bit]);
    } // end Init

	// A download that left no file stops the boot; the error dialog's button starts it again.
	bool IsDownloaded(string name) {
		if (File.Exists(Application.persistentDataPath + "/" + name)) {
			return true;
		}
		DialogManager.instance.ShowSubmitDialog("接続エラー", SylaRiaFramework.Server.GetBind("server_error_mes"), (bool b) => { StartCoroutine(Init()); });
		return false;
	}

    void Update () {
		if (status == 0)
			return;
		// No file is written after an error, so Init's IsDownloaded check fails and shows the
		// retry dialog.
		if (www.error != null) {
			UnityEngine.Debug.Log ("ServerError : " + www.error);
			this.www.Dispose();
			this.www = null;
			status = 0;
            
            Indicator.instance.isUse = false;
            
			return;
		}
		if (www.isDone) {
			UnityEngine.Debug.Log ("Download Success : " + this.filename);
			// The config is saved as text, like "txt". "zip" is saved as bytes and then extracted
			// next to the archive, and any other type is saved as raw bytes.
			if (this.dataType == "conf") {
				this.dataType = "txt";
			}
			UnityEngine.Debug.Log(www.text);

			if (this.dataType == "txt") {
	            System.IO.File.WriteAllText(Application.persistentDataPath + "/" + this.filename, www.text);
			}
			else {
				System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + this.filename, www.bytes);
			}
			
			if (this.dataType == "zip") {
	            Zipper.UnZip(Application.persistentDataPath + "/" + this.filename);
			}
			
			this.www.Dispose();
			this.www = null;
			status = 0;
            
            Indicator.instance.isUse = false;
            
		}
	}
	
	
	WWW www;
	string filename;
	string dataType;
	public bool Download(string url, string name, string type) {
		// The shared www field holds only one request, so a second call while one is running
		// returns false without starting anything.
		if (status == 1) {
			UnityEngine.Debug.Log("Failed Downlaod");
			return false;
		}
		
		UnityEngine.Debug.Log (Application.persistentDataPath + "/" + name);
		
		// Files other than the config count as cached once present and are not fetched again.
		// status stays 0, so waiting loops pass at once.
		if (type != "conf" && File.Exists(Application.persistentDataPath + "/" + name)) {
			status = 0;
			return true;
		}
		
		WWWForm form = new WWWForm();
		form.AddField("appname", App.name);
		form.AddField("filename", name);
		form.AddField("datatype", type);
		form.AddField("platform", "Android");
		
        Indicator.instance.isUse = true;
        
		// The form makes this a POST. filename and dataType are kept so Update can use them when
		// the response arrives.
		www = new WWW(url, form);
		filename = name;
		dataType = type;
		status = 1;
		return true;
	}
	
	/// <summary>
	/// Decides whether one share may be rewarded and calls callback with true or false. It uses
	/// server time and two PlayerPrefs keys: nowCallCnt, the shares granted in the current window,
	/// and oldTime, the server second at which that window ends.
	/// </summary>
	public IEnumerator limitCallShare(Action<bool> callback){
		yield return StartCoroutine(GetNowTime());
		
		if(time == string.Empty){
			Debug.Log("時間取得に失敗.");
			callback(false);
			yield break;
		}
		
		int nowCallCnt = 0;
		if (PlayerPrefs.HasKey("nowCallCnt")){
			nowCallCnt = PlayerPrefs.GetInt("nowCallCnt");
		}
		
		long nowTime = 0;
		long.TryParse(this.time, out nowTime);
		
		long oldTime = 0;
		if (PlayerPrefs.HasKey("oldTime")){
			long.TryParse(PlayerPrefs.GetString("oldTime"), out oldTime);
		}
		
		int callLimit = 0;
		int.TryParse(SylaRiaFramework.Server.GetBind("limitShare_limit"), out callLimit);
		
		long nowTimeUnix = 0;
		long nextTimeUnix = 0;
		// Both times are formatted with the limitShare_diff pattern and read back as numbers, so
		// they are compared at that pattern's resolution. With a pattern like yyyyMMdd, any time
		// on or after the day holding oldTime resets the count. A pattern that yields no digits
		// parses to 0, and the share is refused.
		long.TryParse(UNIX_EPOCH.AddSeconds(nowTime).ToString(SylaRiaFramework.Server.GetBind("limitShare_diff")), out nowTimeUnix);
		long.TryParse(UNIX_EPOCH.AddSeconds(oldTime).ToString(SylaRiaFramework.Server.GetBind("limitShare_diff")), out nextTimeUnix);
		
		if(nowTimeUnix == 0 || nextTimeUnix == 0){
			Debug.Log("データの取得に失敗");
			callback(false);
			yield break;
		}
		
		Debug.Log("a:" + nowTimeUnix + "/b:" + nextTimeUnix + "");
		
		if(nowTimeUnix >= nextTimeUnix){
			nowCallCnt = 0;
		}
		
		// A missing or non-numeric limitShare_limit leaves callLimit at 0, so every share is
		// refused. Example with limit 2 and diff time 3600: the first two shares in a window are
		// granted, each pushing oldTime to now plus 3600. The third is refused until the formatted
		// now reaches the formatted oldTime.
		if(nowCallCnt < callLimit){
			nowCallCnt++;
			callback(true);
			
			long dt = 0;
			long.TryParse(SylaRiaFramework.Server.GetBind("limitShare_diff_time"), out dt);
			
			PlayerPrefs.SetString("oldTime", "" + (nowTime + dt));
		}else{
			callback(false);
			// The refusal dialog puts oldTime, formatted with limitShare_next_time_range, in place
			// of %next_time% and a line break in place of each %newline%.
			DialogManager.instance.ShowSubmitDialog(
				SylaRiaFramework.Server.GetBind("limitShare_limit_mes_jp")
					.Replace("%next_time%", UNIX_EPOCH.AddSeconds(oldTime).ToString(SylaRiaFramework.Server.GetBind("limitShare_next_time_range")))
					.Replace("%newline%", Environment.NewLine), 
				(bool res) => {
				}
			);
		}
		
		// Saved whether the share was granted or refused.
		PlayerPrefs.SetInt("nowCallCnt", nowCallCnt);
		
	}
	
	//終了
	void OnApplicationQuit () {
		Debug.Log("お疲れさまです.");
	}
	
	
	/// <summary>
	/// Adds chip locally, pushes it, waits a frame, pulls the server balance into the save, then
	/// pushes again. Each step fetches server time first and stops quietly if that fails.
	/// </summary>
	public IEnumerator Renew (int chip) {
		User.chip += chip;
		yield return StartCoroutine(LocalToServer());
        yield return null;
		yield return StartCoroutine(ServerToLocal());
		yield return StartCoroutine(LocalToServer());
    }

	public IEnumerator LocalToServer () {
		yield return StartCoroutine(GetNowTime());
		
		if(time == string.Empty){
			yield break;
		}
		
		// Tap points move into User.chip only after the time fetch succeeds. If the post then
		// fails, they stay in User.chip rather than in stockTapPoints.
		User.chip += App.stockTapPoints;
		Debug.Log("get tapjoy point :" + App.stockTapPoints);
		App.stockTapPoints = 0;

		// The key combines uid, pass and the fetched server time, so it changes with each new time
		// value.
		string key = EncryptRJ256(sKy, sIV, uid + pass + time + "sylaria");
		
		WWWForm form = new WWWForm ();
		form.AddField ("uid", uid);
		form.AddField ("pass", pass);
		form.AddField ("time", time);
		form.AddField ("key", key);
		form.AddField ("device", device);
		form.AddField ("chip", User.chip);
		Debug.Log("to server chip:" + User.chip);

        Indicator.instance.isUse = true;
        using (WWW www = new WWW(SylaRiaFramework.Server.AMS_LOCAL_TO_SERVER, form)) {
			yield return www;
            
            Indicator.instance.isUse = false;
			if (www.error != null) {
				string title = "接続エラー";
                string msg = SylaRiaFramework.Server.GetBind("server_error_mes");
				DialogManager.instance.ShowSubmitDialog(title, msg, (bool b) => { });
				yield break;
			}
			UnityEngine.Debug.Log(string.Empty + www.text);
		}
	}
	public IEnumerator ServerToLocal () {
		yield return StartCoroutine(GetNowTime());
		
		if(time == string.Empty){
			yield break;
		}
		
		
		string key = EncryptRJ256(sKy, sIV, uid + pass + time + "sylaria");
		
		WWWForm form = new WWWForm ();
		form.AddField ("uid", uid);
		form.AddField ("pass", pass);
		form.AddField ("time", time);
		form.AddField ("key", key);
		form.AddField ("device", device);
		form.AddField ("p", "0");
		form.AddField ("appc", "0");

        Indicator.instance.isUse = true;
        using (WWW www = new WWW(SylaRiaFramework.Server.AMS_SERVER_TO_LOCAL, form)) {
			yield return www;
            
            Indicator.instance.isUse = false;
			if (www.error != null) {
				string title = "接続エラー";
                string msg = SylaRiaFramework.Server.GetBind("server_error_mes");
                DialogManager.instance.ShowSubmitDialog(title, msg, (bool b) => { });
				yield break;
			}
			Debug.Log ("---before:"+User.chip);
			// A reply that isn't an integer sets User.chip to 0.
			int.TryParse(www.text, out User.chip);
			Debug.Log ("---after:"+User.chip);
        }
        int oldmoney = SaveManager.FindSaveData().money;
        Debug.Log("---oldmoney:"+oldmoney);
        SaveManager.AddCurrentMoney(User.chip);
        int newmoney = SaveManager.FindSaveData().money;
        Debug.Log("---newmoney:"+newmoney);
        // Example: money of 100 before and 130 after shows a "30P get!" dialog; no increase shows
        // nothing.
        if (newmoney > oldmoney)
        {
	        DialogManager.instance.SetLabel("YES", "NO", "OK");
	        DialogManager.instance.ShowSubmitDialog(string.Format("{0}P get!", newmoney - oldmoney), (bool res) => {});
        }
		// Reached only when the request succeeded; on error the method returned above and left
		// User.chip as it was.
		User.chip = 0;
    }

	public IEnumerator GetNowTime () {
		// Cleared first so any failure leaves it empty, which every caller checks before going on.
		time = string.Empty;
		using (WWW www = new WWW(SylaRiaFramework.Server.AMS_TIME)) {
			yield return www;
			if (www.error != null) {
				yield break;
			}
			time = www.text;
		}
	}
	
	
	/// <summary>
	/// Uses Rijndael with a 256-bit key, a 256-bit block, CBC and zero padding, and returns the
	/// result as Base64. For these sizes the UTF-8 bytes of key and IV must be 32 each. Zero
	/// padding fills the last block, so the raw output is a multiple of 32 bytes.
	/// </summary>
	public static string EncryptRJ256 (string prm_key, string prm_iv, string prm_text_to_encrypt)
	{
	    string plainText = prm_text_to_encrypt;
	    RijndaelManaged RijndaelCipher = new RijndaelManaged();
	    RijndaelCipher.Padding = PaddingMode.Zeros;
	    RijndaelCipher.Mode = CipherMode.CBC;
	    RijndaelCipher.KeySize = 256;
	    RijndaelCipher.BlockSize = 256;
	    byte[] key = new byte[0];
	    byte[] iv = new byte [0];
	    key = System.Text.Encoding.UTF8.GetBytes(prm_key);
	    iv = System.Text.Encoding.UTF8.GetBytes(prm_iv);
	    ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(key,iv);
	    MemoryStream msEncrypt = new MemoryStream();
	    CryptoStream csEncrypt = new CryptoStream(msEncrypt, Encryptor, CryptoStreamMode.Write);
	    byte[] toEncryptedArray = System.Text.Encoding.UTF8.GetBytes(plainText);
	    csEncrypt.Write(toEncryptedArray, 0,  toEncryptedArray.Length);
	    csEncrypt.FlushFinalBlock();
	    byte [] encrypted = msEncrypt.ToArray();
	    csEncrypt.Close();
	    Encryptor.Dispose();
	    RijndaelCipher.Clear();
        return (System.Convert.ToBase64String(encrypted));
	}
	
	public static byte[] LoadByte(string file_name, string file_type)
    {
    	// Example: LoadByte("icon", "png") reads persistentDataPath/icon.png; a missing file
    	// throws.
    	return System.IO.File.ReadAllBytes(Application.persistentDataPath + "/" + file_name + "." + file_type);
    }
}
