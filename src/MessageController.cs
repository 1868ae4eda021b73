/*
 * Plays a tagged script from Resources/CSV/tutorial. Start loads the script, instantiates the BG,
 * Message and MessageBox prefabs as children and starts Compile. Compile takes the script line by
 * line, flags the tags each line holds and passes the line to Interpretation. Interpretation
 * either runs a command or, for any other line, stores the tag-free text. That text is then typed
 * into the Message TextMesh, and on [l] PostInterpretation holds until the MessageBox is tapped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessageController : MonoBehaviour {

	// スクリプトの設定
	private static MessageController instance;
	public float displaySpeed = 0.1f;
	/// <summary>
	/// Set by a tap during typing. Text lines leave it set, and only the command branches of
	/// Interpretation reset it to false.
	/// </summary>
	public bool isSkip = false;
	public string readFileName = "tutorial1";
	[System.NonSerialized]
	public string nextScene = "02.select";
	public string[] parses;

	// Singleton生成
	void Singleton() {
		
		// 既に存在する場合
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		} else {
			// 現在の情報に更新
			instance = this;
		}

	}

	/// <summary>
	/// Tags are found by substring. [l] is read by PostInterpretation. [p] has no branch in
	/// Interpretation, so its line is typed as text with the tag removed.
	/// </summary>
	private string[] commandList = new string[] {
		"[wait]",
		"[cm]",
		"[l]",
		"[p]",
		"[exit]",
		"[bg]",
		"[image]",
		"[imageclear]",
	};
	
	/// <summary>
	/// Pattern and replacement pairs for Convert, so "&lt;br&gt;" becomes a line break.
	/// </summary>
	private string[] escapes = new string[] {
		"<br>", "\n",
	};
	
	private Dictionary<string, GameObject> prefabObjects;
	
	private string[] prefabList = new string[] {
		"BG",
		"Message",
		"MessageBox",
	};
	
	
	private TextAsset ta;
	
	/// <summary>
	/// Lines are split on '\n' only, so a CRLF file leaves a trailing '\r' on each line.
	/// </summary>
	private char newline = '\n';
	/// <summary>
	/// Flags for the current line, rewritten for every line by Compile.
	/// </summary>
	private Dictionary<string, bool> command = new Dictionary<string, bool>();
	
	private string stockMessage = string.Empty;

	private TextMesh tm;
	private int stockMessageLen = 0;
	
	private MessageBox mb;

	
	// Interpretation
	IEnumerator Interpretation(string parse) {
		// The first matching flag wins, so a line holding both [cm] and [bg] only clears the text.
		if (command["[wait]"]) {
			yield return StartCoroutine(CommandWait(parse));
		} else if (command["[cm]"]) {
			tm.text = string.Empty;
		} else if (command["[exit]"]) {
			// Destroying this object also removes the prefabs and images parented to it and stops
			// its coroutines.
			Destroy(gameObject);
		} else if (command["[bg]"]) {
			yield return StartCoroutine(CommandBackGroundChange(parse));
		} else if (command["[image]"]) {
			yield return StartCoroutine(CommandImage(parse));
		} else if (command["[imageclear]"]) {
			GameObject[] objects = GameObject.FindGameObjectsWithTag("StoryImage");
			foreach (GameObject go in objects) {
				Destroy(go);
			}
		} else {
			stockMessage = Convert(parse);
			stockMessageLen = stockMessage.Length;
			
			// Returning here skips the isSkip reset, so one skip tap carries over to the following
			// text lines.
			yield break;
		}
		isSkip = false;
		yield break;		
	}
	
	// PostInterpretation
	IEnumerator PostInterpretation(string parse) {
		if (command["[l]"]) {
			yield return StartCoroutine(CommandClickWait());
			yield return null;
		}
	}
	
	// CommandWait
	IEnumerator CommandWait(string src) {
		// "[wait]|1.5" waits 1.5 seconds. A line without '|' does not wait, and an unparsable
		// number waits 0.
		string[] param = src.Split('|');
		if (param.Length < 2) {
			yield break;
		}
		float time = 0f;
		float.TryParse(param[1], out time);
		yield return new WaitForSeconds(time);
	}
	
	// CommandClickWait
	IEnumerator CommandClickWait() {
		// The tap that ends the wait is cleared, so each "[l]" waits for a tap of its own.
		while (!mb.isClick) {
			yield return null;
		}
		mb.isClick = false;
	}
	
	// CommandBackGroundChange
	IEnumerator CommandBackGroundChange(string src) {
		string[] param = src.Split('|');
		if (param.Length < 2) {
			yield break;
		}
		
		SpriteRenderer sr = prefabObjects["BG"].GetComponent<SpriteRenderer>();
		sr.sprite = Resources.Load<Sprite>("Texture/story/" + param[1]);
	}
	
	// StringToVector3
	Vector3 StringToVector3(string str) {
		// "1,2" gives (1,2,0); a missing or unparsable part stays 0.
		if (str == string.Empty) {
			return Vector3.zero;
		}
		
		string[] param = str.Split(',');
		float x = 0f;
		float y = 0f;
		float z = 0f;
		
		if (param.Length >= 1) {
			float.TryParse(param[0], out x);
		}
		if (param.Length >= 2) {
			float.TryParse(param[1], out y);
		}
		if (param.Length >= 3) {
			float.TryParse(param[2], out z);
		}
		
		return new Vector3(x, y, z);
	}
	
	// StringToQuaternion
	Quaternion StringToQuaternion(string str) {
		// These are raw x, y, z, w components, not angles. "0,0,0,1" is the identity, and an
		// omitted w stays 0.
		if (str == string.Empty) {
			return Quaternion.identity;
		}
		
		string[] param = str.Split(',');
		float x = 0f;
		float y = 0f;
		float z = 0f;
		float w = 0f;
		
		if (param.Length >= 1) {
			float.TryParse(param[0], out x);
		}
		if (param.Length >= 2) {
			float.TryParse(param[1], out y);
		}
		if (param.Length >= 3) {
			float.TryParse(param[2], out z);
		}
		if (param.Length >= 4) {
			float.TryParse(param[3], out w);
		}
		
		return new Quaternion(x, y, z, w);
	}
	
	// StringToColor
	Color StringToColor(string str) {
		// A missing channel stays 0, so "1,0,0" is red with alpha 0. An empty string gives opaque
		// white.
		if (str == string.Empty) {
			return Color.white;
		}
		
		string[] param = str.Split(',');
		float r = 0f;
		float g = 0f;
		float b = 0f;
		float a = 0f;
		
		if (param.Length >= 1) {
			float.TryParse(param[0], out r);
		}
		if (param.Length >= 2) {
			float.TryParse(param[1], out g);
		}
		if (param.Length >= 3) {
			float.TryParse(param[2], out b);
		}
		if (param.Length >= 4) {
			float.TryParse(param[3], out a);
		}
		
		return new Color(r, g, b,a);
	}
	
	
	// CommandImage
	IEnumerator CommandImage(string src) {
		// Reads '|'-separated tokens such as "[image]|storage=chara/a|name=a|pos=1,2,0". Each key
		// is found anywhere in its token and tested in the order below; unset keys keep these
		// defaults.
		string[] param = src.Split('|');
		
		string filepath = string.Empty;
		string name = "image";
		Vector3 pos = Vector3.zero;
		Quaternion rot = Quaternion.identity;
		Vector3 scale = new Vector3(1f, 1f, 1f);
		
		Color col = Color.white;
		
		foreach (string val in param) {
			if (val == string.Empty ) {
				continue;
			}
			
			if (val.IndexOf("storage=") >= 0) {
				filepath = val.Replace("storage=", string.Empty);
				
			} else if (val.IndexOf("name=") >= 0) {
				name = val.Replace("name=", string.Empty);
				
			} else if (val.IndexOf("pos=") >= 0) {
				pos = StringToVector3(val.Replace("pos=", string.Empty));
				
			} else if (val.IndexOf("rot=") >= 0) {
				rot = StringToQuaternion(val.Replace("rot=", string.Empty));
				
			} else if (val.IndexOf("scale=") >= 0) {
				scale = StringToVector3(val.Replace("scale=", string.Empty));
				
			} else if (val.IndexOf("color=") >= 0) {
				col = StringToColor(val.Replace("color=", string.Empty));
				
			} else {
				
				// The tag's own token is skipped. Any other unknown token ends the command before
				// an object is touched.
				if (val.IndexOf("[image]") >= 0) {
					continue;
				}
				
				Debug.Log("文法エラー [image]:" + val);
				yield break;
			}
		}
		
		// The image is placed as StoryController.CommandImage places it,
		// found again by its name among the StoryImage objects.
		GameObject targetObj = null;
		// An existing image with the same name is moved and re-skinned instead of a new one being
		// added.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("StoryImage")) {
			if (go.name == name) {
				targetObj = go;
				break;
			}
		}
		if (targetObj == null) {
			targetObj = new GameObject(name);
			targetObj.AddComponent<SpriteRenderer>();
			targetObj.tag = "StoryImage";
			targetObj.transform.parent = transform;
		}
		targetObj.transform.position = pos;
		targetObj.transform.rotation = rot;
		targetObj.transform.localScale = scale;
		SpriteRenderer srChara = targetObj.GetComponent<SpriteRenderer>();
		srChara.sprite = Resources.Load<Sprite>("Texture/story/" + filepath.Replace("\r", string.Empty));
		srChara.color = col;
	}

	void Start() {

		// csvの初期化
		int current_stage = SaveManager.FindSaveData ().current_stage;

		// csvファイルの制約をしないようにする
		if( current_stage <= 0) { 
			current_stage = 1;
		}

		// The script is loaded before Singleton and the prefabs, so a missing file destroys this
		// object before anything is instantiated.
		ta = Resources.Load<TextAsset>("CSV/tutorial/" + readFileName);
		if (ta == null) {
			Debug.Log("StoryController : not found text : " + readFileName);
			Destroy(gameObject);
			return;
		}
		
		Singleton();
		InitPrefabControl();
		
		foreach (string commandName in commandList) {
			if (command.ContainsKey(commandName)) {
				command[commandName] = false;
			} else {
				command.Add(commandName, false);
			}
		}
		
		tm = prefabObjects["Message"].GetComponent<TextMesh>();
		mb = prefabObjects["MessageBox"].GetComponent<MessageBox>();
		
		StartCoroutine(Compile());
	}
	
	IEnumerator Compile() {
		string src = ta.text;
		parses = src.Split(newline);
		foreach (string parse in parses) {
			foreach (string commandName in commandList) {
				if (parse.IndexOf(commandName) != -1) {
					command[commandName] = true;
				} else {
					command[commandName] = false;
				}
			}
			
			stockMessage = string.Empty;
			stockMessageLen = 0;
			
			yield return StartCoroutine(Interpretation(parse));
			
			int count = 0;
			
			// With displaySpeed 0.1, a 10-character line takes about one second. A tap after the
			// third character sets isSkip, so the remaining seven characters appear in the same
			// frame. The tap is cleared, so an [l] needs a fresh one.
			while (count < stockMessageLen) {
				tm.text += stockMessage.Substring(count, 1);
				if (mb.isClick) {
					isSkip = true;
					mb.isClick = false;
				}
				if (isSkip == false) {
					yield return new WaitForSeconds(displaySpeed);
				}
				count += 1;
			}
			
			yield return StartCoroutine(PostInterpretation(parse));
		}		
	}
	
	void InitPrefabControl() {
		prefabObjects = new Dictionary<string, GameObject>();
		foreach (string prefabName in prefabList) {
			prefabObjects.Add(prefabName, Instantiate(Resources.Load( "Prefabs/story/" + prefabName)) as GameObject);
			Vector3 pos = prefabObjects[prefabName].transform.position;
			prefabObjects[prefabName].transform.parent = transform;
			prefabObjects[prefabName].transform.localPosition = pos;

			// Renamed so the object name matches its key rather than the Instantiate clone name.
			prefabObjects[prefabName].name = prefabName;
		}
	}
	
	string Convert(string src) {
		// "Hello<br>world[l]" becomes "Hello", a line break, then "world".
		foreach (string command in commandList) {
			src = src.Replace(command, string.Empty);
		}
		
		if (escapes.Length % 2 == 1) {
			Debug.LogError("escapesの設定がおかしい");
			return src;
		}
		
		for (int i = 0; i < escapes.Length; i += 2) {
			src = src.Replace(escapes[i], escapes[i + 1]);
		}
		
		return src;
	}
	
}
