using System.Collections.Generic;

/// <summary>
/// A "group" entry of AudioConfig.xml.
/// </summary>
public class CSAudioGroupConfig
{
    public string GroupId;
    public float BaseVolume = 1;
    public int MaxPlayCount = -1;
    public EAudioMaxCountAction MaxCountAction = EAudioMaxCountAction.Ignore;
    public bool IsSfx = true;
    /// <summary>
    /// The groups this group scales while it plays, and the scale; VolumeModifyGroups is the inverse:
    /// the groups that scale this one.
    /// </summary>
    public Dictionary<string, float> AffectedVolumeModifyGroups;
    public Dictionary<string, float> VolumeModifyGroups;
}
