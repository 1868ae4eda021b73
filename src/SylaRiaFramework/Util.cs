using UnityEngine;

namespace SylaRiaFramework {

	public static class Util {

		// Instantiates the prefab at path, names it and puts it under parent.
		public static GameObject CreateGameObject (string path, string name, Transform parent) {
			GameObject go = Object.Instantiate(Resources.Load(path)) as GameObject;
			go.name = name;
			go.transform.parent = parent;
			return go;
		}
	}
}
