using System.Collections.Generic;

/// <summary>
/// How a configured sound plays (an "audio" entry of AudioConfig.xml).
/// </summary>
public class CSAudioConfig
{
    public enum EPlayMode
    {
        Single,
        List,
        Random,
    }

    public string AudioName = string.Empty;
    public string GroupId;
    public EPlayMode PlayMode = EPlayMode.Single;
    /// <summary>
    /// The clips of a list or random play.
    /// </summary>
    public List<string> AudioNames;
    /// <summary>
    /// The pause between looped clips: one value, or a random range of two.
    /// </summary>
    public float[] Intervals;
    public float FadeInTime = 0;
    public int MaxPlayCount = -1;
    public EAudioMaxCountAction MaxCountAction = EAudioMaxCountAction.Ignore;
    public string Config3DKey = "default";
    /// <summary>
    /// With a channel key, the clips come from the list of the key's current channel.
    /// </summary>
    public string ChannelKey = string.Empty;
    public List<List<string>> ChannelAudioNames;
}
