/// <summary>
/// What happens when a sound or group is at its play limit.
/// </summary>
public enum EAudioMaxCountAction
{
    Ignore,
    StopPrevious,
}
