/// <summary>
/// How many handlers play a sound name.
/// </summary>
public class CSAudioPlayInfo
{
    public string AudioName;
    public int PlayCount = 0;
}
