/*
 * Each subclass gets its own static Masters, since generic statics are per closed type;
 * LoadMasters replaces the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

// マスターデータの共通部分：Resources/Masters/<クラス名>.json を読む
public class MasterData<T> {

	public static List<T> Masters;

	public static void LoadMasters () {
		Masters = JsonConvert.DeserializeObject<List<T>> (Resources.Load<TextAsset> ("Masters/" + typeof (T).Name).text);
	}
}
