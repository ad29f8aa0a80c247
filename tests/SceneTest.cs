using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The tests share the one engine: each starts from a clean scene, no save, the masters and an empty log.
public abstract class SceneTest {

	protected static readonly string SavePath = Application.persistentDataPath + "/userdata.json";
	protected readonly StringWriter log = new StringWriter ();

	protected SceneTest () {
		Player.Clear ();
		File.Delete (SavePath);
		Console.SetOut (log);
		TextManageData.LoadMasters ();
		UserData.ResetData ();
	}

	protected static UserData.Data SavedData () {
		return Newtonsoft.Json.JsonConvert.DeserializeObject<UserData.Data> (File.ReadAllText (SavePath));
	}

	protected static T Make<T> (GameObject parent = null) where T : Component {
		GameObject obj = new GameObject (typeof (T).Name);
		if (parent) {
			obj.transform.SetParent (parent.transform, false);
		}
		return obj.AddComponent<T> ();
	}
}
