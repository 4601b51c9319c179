using SLua;

[CustomLuaClass]
public class CSInputMgr
{
    /// <summary>
    /// Set when a touch lands on the map background; Lua reads and clears it.
    /// </summary>
    public static bool IsBgActived = false;
}
