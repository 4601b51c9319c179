using System.Collections.Generic;

/// <summary>
/// The playing state of one audio group.
/// </summary>
public class CSAudioGroup
{
    public string GroupId;
    public List<CSAudioHandler> PlayingHandler = new List<CSAudioHandler>();
    public int PlayCount = 0;
    public bool IsHasPlayingStateDirty = false;
    public bool Mute = false;
}
