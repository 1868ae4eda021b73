/*
 * Plays the script for the saved current stage from Resources/CSV/storytext, using the same
 * line-by-line scheme as MessageController. Compile flags each line's tags, and Interpretation
 * runs a command or stores tag-free text. That text is typed into the Message TextMesh, and on [l]
 * PostInterpretation waits for a MessageBox tap. Here, [exit] or a missing script changes to
 * nextScene, the skip prefabs are added, and a tap during typing shows the rest of the line at
 * once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryController : MonoBehaviour {

	// スクリプトの設定
	public static StoryController instance;
	public float displaySpeed = 0.1f;
	public bool isSkip = false;
	/// <summary>
	/// Kept out of serialization, so the inspector cannot change it. This is the scene loaded on
	/// [exit], on a missing script and by MessageSkip.
	/// </summary>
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
	
	private string[] escapes = new string[] {
		"<br>", "\n",
	};
	
	private Dictionary<string, GameObject> prefabObjects;
	
	private string[] prefabList = new string[] {
		"BG",
		"Message",
		"MessageBox",
		"SkipText",
		"SkipButton",
	};
	
	
	private TextAsset ta;
	
	private char newline = '\n';
	private Dictionary<string, bool> command = new Dictionary<string, bool>();
	
	private string stockMessage = string.Empty;
	
	private TextMesh tm;
	private int stockMessageLen = 0;
	
	private MessageBox mb;
	
	// Interpretation
	IEnumerator Interpretation(string parse) {
		// Tags are tested in this order and only the first present one runs. Plain lines fall
		// through to the text branch.
		if (command["[wait]"]) {
			yield return StartCoroutine(CommandWait(parse));
		} else if (command["[cm]"]) {
			tm.text = string.Empty;
		} else if (command["[exit]"]) {
			SceneChanger.ChangeScene(nextScene);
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
			
			yield break;
		}
		isSkip = false;
		yield break;		
	}
	
	// PostInterpretation
	IEnumerator PostInterpretation(string parse) {
		// Runs after typing, so a text line ending in [l] holds until the next tap.
		if (command["[l]"]) {
			yield return StartCoroutine(CommandClickWait());
			yield return null;
		}
	}
	
	// CommandWait
	IEnumerator CommandWait(string src) {
		// "[wait]|2" waits two seconds. Without '|' there is no wait, and an unparsable number
		// waits 0.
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
		
		// Removes the '\r' that a CRLF file leaves, since Compile splits on '\n' only.
		param[1] = param[1].Replace("\r", string.Empty);

		SpriteRenderer sr = prefabObjects["BG"].GetComponent<SpriteRenderer>();
		sr.sprite = Resources.Load<Sprite>("Texture/story/" + param[1]);
	}
	
	// StringToVector3
	Vector3 StringToVector3(string str) {
		// "3" gives (3,0,0); unparsable parts stay 0.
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
		// Raw quaternion components in x, y, z, w order; an omitted w stays 0.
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
		// Missing channels stay 0, so three values give a fully transparent color.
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
		// Tokens are key=value pairs split on '|'. Each key is found anywhere in its token and
		// tested in the order below; unset keys keep these defaults.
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
				
				// Skips the tag's own token. Any other unknown token aborts before an image is
				// placed.
				if (val.IndexOf("[image]") >= 0) {
					continue;
				}
				
				Debug.Log("文法エラー [image]:" + val);
				yield break;
			}
		}
		
		GameObject targetObj = null;
		GameObject[] objects = GameObject.FindGameObjectsWithTag("StoryImage");
		
		// Images are found by name, so name= lets later lines move or re-skin the same object.
		foreach (GameObject go in objects) {
			if (go.name == name) {
				targetObj = go;
				break;
			}
		}
		
		// A new image is tagged StoryImage and parented here, so [imageclear] can find and remove
		// it.
		if (targetObj == null) {
			targetObj = new GameObject();
			SpriteRenderer srChara = targetObj.AddComponent<SpriteRenderer>();
			targetObj.transform.position = pos;
			targetObj.transform.rotation = rot;
			targetObj.transform.localScale = scale;

			filepath = filepath.Replace("\r", string.Empty);
			
			srChara.sprite  = Resources.Load<Sprite>("Texture/story/" + filepath);
			srChara.color = col;
			
			targetObj.name = name;
			targetObj.tag = "StoryImage";
			targetObj.transform.parent = transform;
		} else {
			SpriteRenderer srChara = targetObj.GetComponent<SpriteRenderer>();
			targetObj.transform.position = pos;
			targetObj.transform.rotation = rot;
			targetObj.transform.localScale = scale;

			filepath = filepath.Replace("\r", string.Empty);
			
			srChara.sprite = Resources.Load<Sprite>("Texture/story/" + filepath);
			srChara.color = col;
		}
	}

	void Start() {

		// csvの初期化
		int current_stage = SaveManager.FindSaveData ().current_stage;

		// csvファイルの制約をしないようにする
		if( current_stage <= 0) { 
			current_stage = 1;
		}

		// A stage of 0 or below reads stage1; stage 3 reads Resources/CSV/storytext/stage3.
		ta = Resources.Load<TextAsset>("CSV/storytext/stage" + current_stage);
		if (ta == null) {
			Debug.Log("StoryController : not found text : stage" + current_stage);
			SceneChanger.ChangeScene(nextScene);
			return;
		}
		
		// Runs after the script loads, and before the prefabs, tm and mb that Compile needs are
		// set up.
		Singleton();
		InitPrefabControl();
		
		// Every tag gets a key, so later indexer reads never miss.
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
			
			// Each character is followed by a displaySpeed wait. For "abcde", a tap seen while 'c'
			// is added clears isClick and appends "de" at once; the loop then ends after one more
			// wait. A tap made on the last character sets isSkip instead.
			while (count < stockMessageLen) {
				tm.text += stockMessage.Substring(count, 1);
				
				if (count == stockMessageLen - 1) {
					if (mb.isClick) {
						isSkip = true;
						mb.isClick = false;
					}
				} else {
					if (count == 0) {
						// Drops any tap made before this line began typing.
						mb.isClick = false;
					}
					
					if (mb.isClick) {
						mb.isClick = false;
						count ++;
						
						while (count < stockMessageLen) {
							tm.text += stockMessage.Substring(count, 1);
							count ++;							
						}
					
					}
				}
				
				yield return new WaitForSeconds(displaySpeed);
				count += 1;
			}
			
			yield return StartCoroutine(PostInterpretation(parse));
		}		
	}
	
	void InitPrefabControl() {
		prefabObjects = new Dictionary<string, GameObject>();
		foreach (string prefabName in prefabList) {
			prefabObjects.Add(prefabName, Instantiate(Resources.Load( "Prefabs/story/" + prefabName)) as GameObject);
			// Setting parent keeps the world position, so the prefab stays where it was placed;
			// MessageController instead reuses that position as a local offset.
			prefabObjects[prefabName].transform.parent = transform;
			// Renamed so the object name matches its key instead of the clone name.
			prefabObjects[prefabName].name = prefabName;
			
		}
	}
	
	string Convert(string src) {
		foreach (string command in commandList) {
			src = src.Replace(command, string.Empty);
		}
		
		// An odd escapes length logs an error and returns the text with only the tags removed.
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
