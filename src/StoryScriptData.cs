/// <summary>
/// Its own Masters list, filled from Masters/StoryScriptData.json by LoadMasters.
/// </summary>
public class StoryScriptData : MasterData<StoryScriptData> {
}
