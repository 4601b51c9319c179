using SLua;

[CustomLuaClass]
public class CSEnvSoundMgr
{
    /// <summary>
    /// Set once the audio config has loaded.
    /// </summary>
    public static bool IsActive = false;

    /// <summary>
    /// Registered with Lua (BindCustom); no code of this project calls its members.
    /// </summary>
    public class CSEnvSoundObj { }
}
