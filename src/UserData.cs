/*
 * One instance holds the save as a Data object. Save writes it as JSON to userdata.json under the
 * persistent data path, Load reads it back, and ResetData builds a blank one sized from
 * TextManageData. Load and ResetData both replace data, so older references to it go stale.
 */
using UnityEngine;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

// セーブデータ。instanceは一度だけ作られ、LoadとResetDataはdataだけを入れ替える
public class UserData {

	public class Data {
		public int stage = 1;
		public int scene = 1;
		public int[] stageComp = new int[0];
		public int[][] sceneComp = new int[0][];
		public int lastBranchStage;
		public int lastBranchScene;
		public bool enableVibrate = true;
		public int tutoProgress;
		public bool justClear;
		public bool userDataReseted;
	}

	public static readonly UserData instance = new UserData ();
	public Data data = new Data ();

	private static string FilePath {
		get { return Application.persistentDataPath + "/userdata.json"; }
	}

	public static void Save () {
		File.WriteAllText (FilePath, JsonConvert.SerializeObject (instance.data));
	}

	// ファイルが無ければ初期値のまま。読めないファイルは例外を投げる
	public static void Load () {
		instance.data = File.Exists (FilePath) ? JsonConvert.DeserializeObject<Data> (File.ReadAllText (FilePath)) : new Data ();
	}

	// ステージとシーンの数はTextManageDataから決める（保存はしない）
	public static void ResetData () {
		Data data = new Data ();
		data.userDataReseted = true;
		int stages = TextManageData.Masters.Max (t => t.stage);
		data.stageComp = new int[stages];
		data.sceneComp = new int[stages][];
		for (int i = 0; i < stages; i++) {
			// Stages are 1-based: with stages 1 to 3 and stage 2 reaching scene 4, stageComp has 3
			// slots and sceneComp[1] has 4; a stage number without rows makes Max throw.
			data.sceneComp [i] = new int[TextManageData.Masters.Where (t => t.stage == i + 1).Max (t => t.scene)];
		}
		instance.data = data;
	}
}
