// シーンの分岐先（0は分岐なし）
public class TextManageData : MasterData<TextManageData> {

	public int stage;
	public int scene;
	public int to1;
	public int to2;
	public int to3;

	/// <summary>
	/// Gives the first row matching both numbers, or null if none does; Masters must be loaded
	/// first.
	/// </summary>
	public static TextManageData GetByStageAndScene (int stage, int scene) {
		return Masters.Find (t => t.stage == stage && t.scene == scene);
	}
}
