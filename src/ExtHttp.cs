using System;
using System.Collections.Concurrent;
using SLua;
using UnityEngine;

/// <summary>
/// GameRoot's HTTP object. m_restartcount counts the game's restarts. Each frame it calls the
/// callbacks of the HTTPRequests that finished, on the main thread; a response sent before a restart
/// is dropped, as the Lua state it would call is gone.
/// </summary>
[CustomLuaClass]
public class ExtHttp : MonoBehaviour
{
    private static ExtHttp m_instance;

    public int m_restartcount = 0;

    private ConcurrentQueue<Tuple<HTTPResponse, Action<HTTPResponse>>> m_finished = new ConcurrentQueue<Tuple<HTTPResponse, Action<HTTPResponse>>>();

    void Awake()
    {
        m_instance = this;
    }

    public static ExtHttp GetInstance()
    {
        return m_instance;
    }

    /// <summary>
    /// Called from any thread: the callback runs with the response in the next Update.
    /// </summary>
    internal void Deliver(HTTPResponse response, Action<HTTPResponse> callback)
    {
        m_finished.Enqueue(Tuple.Create(response, callback));
    }

    void Update()
    {
        Tuple<HTTPResponse, Action<HTTPResponse>> done;
        while (m_finished.TryDequeue(out done))
        {
            if (done.Item1.restartcount == m_restartcount && done.Item2 != null)
            {
                done.Item2(done.Item1);
            }
        }
    }
}
