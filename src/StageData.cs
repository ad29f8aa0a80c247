/// <summary>
/// Its own Masters list, filled from Masters/StageData.json by LoadMasters.
/// </summary>
public class StageData : MasterData<StageData> {
}
