/// <summary>
/// A chat SDK callback waiting to be delivered to Lua.
/// </summary>
public class CallbackObj
{
    public uint CbType;
    public string CbJsonData;
}
