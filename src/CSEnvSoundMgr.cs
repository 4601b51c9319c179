using SLua;

[CustomLuaClass]
public class CSEnvSoundMgr
{
    /// <summary>
    /// Set once the audio config has loaded.
    /// </summary>
    public static bool IsActive = false;
}
