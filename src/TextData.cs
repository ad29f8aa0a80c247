/// <summary>
/// Its own Masters list, filled from Masters/TextData.json by LoadMasters.
/// </summary>
public class TextData : MasterData<TextData> {
}
