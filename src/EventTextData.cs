/// <summary>
/// Its own Masters list, filled from Masters/EventTextData.json by LoadMasters.
/// </summary>
public class EventTextData : MasterData<EventTextData> {
}
