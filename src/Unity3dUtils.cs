/*
 * Static helpers, marked for SLua binding, that restart the game in two stages: RestartGame clears
 * SDK items, caches, pools and map state, then loads the "Restart" scene and then "default";
 * RestartGameCallFromRestartScense finishes cleanup and calls GameRoot.CallRestartGame. Each stage
 * increments ExtHttp's restart counter.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class Unity3dUtils
{
	public Unity3dUtils() {}


     public static void debuglog_for7475(bool enable)
     {
     }

	[DoNotToLua]
	public static void debuglogfor7475(string str)
	{
	}

    public static void RestartGame()
    {
		LLHSDKUtils.ClearSkuItems();
		Common.Log("Call Unity3D  RestartGame");
        GameRoot.CallSkipLuaUpdate();

		FenvebexChatHelper.GetInstance().EnterRestartState();
		ExtHttp.GetInstance().m_restartcount ++;

        // Only the ready flag is cleared here; the full ResourceMgr reset happens in the second
        // stage.
        ResourceMgr.GetInstance().isBundleDictReady = false;
        MapCityManager.m_city_dict.Clear();
        ObjectPoolMgr.GetInstance().ClearAllPool();
		MapPieceManager.GetInstance().Reset();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Restart");
        UnityEngine.SceneManagement.SceneManager.LoadScene("default");
    }

	public static void RestartGameCallFromRestartScense()
	{
         System.GC.Collect();

		// Leaves the restart state that RestartGame entered on the chat helper.
		FenvebexChatHelper.GetInstance().ExitFromRestartState();
		TroopLineMgr.GetInstance().Reset();
        CSAudioMgr.Clear();
        Common.Clear();

        ResourceMgr.GetInstance().Reset();
        SpriteDualHelper.s_mat_catch.Clear();

        GameRoot.CallRestartGame();

		ExtHttp.GetInstance().m_restartcount ++;
    }

    public static void PlatformDebugExceptionLog(Exception e)
    {
        GameRoot.PlatformDebugLog(e.ToString());
    }

}
