using SLua;
using UnityEngine;

/// <summary>
/// GameRoot's HTTP object. m_restartcount counts the game's restarts.
/// </summary>
[CustomLuaClass]
public class ExtHttp : MonoBehaviour
{
    private static ExtHttp m_instance;

    public int m_restartcount = 0;

    void Awake()
    {
        m_instance = this;
    }

    public static ExtHttp GetInstance()
    {
        return m_instance;
    }
}
