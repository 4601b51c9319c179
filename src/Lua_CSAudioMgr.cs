/*
 * Binds CSAudioMgr to Lua, almost entirely as static functions. These cover volume and 3D-sound
 * settings, background music, one-shot and looping sounds by name, control of existing
 * CSAudioHandler objects, channels, groups, and two static tuning values. Having no self, each
 * function reads its first argument from slot 1, except the two static property setters, which
 * read slot 2. As in the other bindings, each function pushes true first and returns the count of
 * pushed values, and any exception becomes a Lua error through error(l,e).
 */
using System;
using SLua;
public class Lua_CSAudioMgr : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			CSAudioMgr o;
			// Lets Lua create a CSAudioMgr instance, although every other member bound here is
			// static and reached through the type itself.
			o=new CSAudioMgr();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSfxVolume_s(IntPtr l) {
		try {
			// No arguments: the flag and the value GetSfxVolume returns are pushed.
			var ret=CSAudioMgr.GetSfxVolume();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetSfxVolume_s(IntPtr l) {
		try {
			System.Single a1;
			// The new value is read as System.Single from slot 1; this binding does no range
			// check.
			checkType(l,1,out a1);
			CSAudioMgr.SetSfxVolume(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetMusicVolume_s(IntPtr l) {
		try {
			var ret=CSAudioMgr.GetMusicVolume();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetMusicVolume_s(IntPtr l) {
		try {
			System.Single a1;
			checkType(l,1,out a1);
			CSAudioMgr.SetMusicVolume(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Enable3DSound_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			CSAudioMgr.Enable3DSound(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsEnabled3DSound_s(IntPtr l) {
		try {
			var ret=CSAudioMgr.IsEnabled3DSound();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCurBgmName_s(IntPtr l) {
		try {
			var ret=CSAudioMgr.GetCurBgmName();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayBgm_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			// PlayBgm returns nothing, so only the flag goes back; the Play functions below push a
			// result as well.
			CSAudioMgr.PlayBgm(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSfxTime_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=CSAudioMgr.GetSfxTime(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayOneShot_s(IntPtr l) {
		try {
			System.String a1;
			// Every Play function takes the sound name in slot 1. The 3D and 2D variants add a
			// GameObject, and the AtPos variants a Vector3, in slot 2.
			checkType(l,1,out a1);
			var ret=CSAudioMgr.PlayOneShot(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayTwoShot_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=CSAudioMgr.PlayTwoShot(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayOneShot3D_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			var ret=CSAudioMgr.PlayOneShot3D(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayOneShotAtPos_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			UnityEngine.Vector3 a2;
			// Vector3 is a struct, so CSAudioMgr receives a copy of the position.
			checkType(l,2,out a2);
			var ret=CSAudioMgr.PlayOneShotAtPos(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayLoop_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=CSAudioMgr.PlayLoop(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayLoop2D_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			var ret=CSAudioMgr.PlayLoop2D(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayLoop3D_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			var ret=CSAudioMgr.PlayLoop3D(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayLoopAtPos_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			UnityEngine.Vector3 a2;
			checkType(l,2,out a2);
			var ret=CSAudioMgr.PlayLoopAtPos(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetHandlerVolume_s(IntPtr l) {
		try {
			CSAudioHandler a1;
			// Handler-based calls take a CSAudioHandler object in slot 1, so Lua passes back a
			// handler it already holds.
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			CSAudioMgr.SetHandlerVolume(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FadeHandlerVolume_s(IntPtr l) {
		try {
			CSAudioHandler a1;
			// Reads a handler, two floats and a flag from slots 1 to 4. These are the same
			// arguments, in the same order, as the handler's own FadeVolume, with the handler in
			// front.
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Boolean a4;
			checkType(l,4,out a4);
			CSAudioMgr.FadeHandlerVolume(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FadeToStop_s(IntPtr l) {
		try {
			CSAudioHandler a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Boolean a3;
			checkType(l,3,out a3);
			// Unlike SetHandlerVolume and FadeHandlerVolume, FadeToStop returns a value, which is
			// pushed after the flag.
			var ret=CSAudioMgr.FadeToStop(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopByHandler_s(IntPtr l) {
		try {
			CSAudioHandler a1;
			checkType(l,1,out a1);
			CSAudioMgr.StopByHandler(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopByName_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			// StopByName and StopAllByName take the same single string; what separates them lies
			// in CSAudioMgr.
			CSAudioMgr.StopByName(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopAllByName_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			CSAudioMgr.StopAllByName(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsHandlerNull_s(IntPtr l) {
		try {
			CSAudioHandler a1;
			checkType(l,1,out a1);
			// The null test belongs to CSAudioMgr; this binding only passes the converted handler
			// and pushes the answer.
			var ret=CSAudioMgr.IsHandlerNull(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetHandlerAudioSource_s(IntPtr l) {
		try {
			CSAudioHandler a1;
			checkType(l,1,out a1);
			var ret=CSAudioMgr.GetHandlerAudioSource(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetHandlerByName_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			// GetHandlerByName and GetHandlersByName take the same name, and each pushes whatever
			// its CSAudioMgr method returns.
			var ret=CSAudioMgr.GetHandlerByName(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetHandlersByName_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=CSAudioMgr.GetHandlersByName(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnGamePause_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			// OnGamePause takes one boolean from slot 1 and gives Lua nothing back but the flag.
			CSAudioMgr.OnGamePause(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FadeAudioListener_s(IntPtr l) {
		try {
			System.Single a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			// Two floats from slots 1 and 2, passed on in that order.
			CSAudioMgr.FadeAudioListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetChannel_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=CSAudioMgr.GetChannel(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetChannel_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			// The channel value is read as System.Int32, while GetChannel takes only the name and
			// returns a value.
			checkType(l,2,out a2);
			CSAudioMgr.SetChannel(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadConfig_s(IntPtr l) {
		try {
			// Takes no arguments; Lua gets back only the success flag.
			CSAudioMgr.LoadConfig();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopGroupByName_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			CSAudioMgr.StopGroupByName(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MuteGroup_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Boolean a2;
			checkType(l,2,out a2);
			CSAudioMgr.MuteGroup(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopAllSfx_s(IntPtr l) {
		try {
			System.Single a1;
			checkType(l,1,out a1);
			CSAudioMgr.StopAllSfx(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TwoShotMinRate(IntPtr l) {
		try {
			// Static getters read nothing from the stack; they push the flag and the field's
			// current value.
			pushValue(l,true);
			pushValue(l,CSAudioMgr.TwoShotMinRate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TwoShotMinRate(IntPtr l) {
		try {
			System.Single v;
			// The new value comes from slot 2, not from slot 1 as in the static functions above.
			checkType(l,2,out v);
			CSAudioMgr.TwoShotMinRate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TwoShotMinLeftTime(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSAudioMgr.TwoShotMinLeftTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TwoShotMinLeftTime(IntPtr l) {
		try {
			System.Single v;
			checkType(l,2,out v);
			CSAudioMgr.TwoShotMinLeftTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// The functions are added first, then the two static properties, then the metatable, with this
	/// type's constructor and no base type.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"CSAudioMgr");
		addMember(l,GetSfxVolume_s);
		addMember(l,SetSfxVolume_s);
		addMember(l,GetMusicVolume_s);
		addMember(l,SetMusicVolume_s);
		addMember(l,Enable3DSound_s);
		addMember(l,IsEnabled3DSound_s);
		addMember(l,GetCurBgmName_s);
		addMember(l,PlayBgm_s);
		addMember(l,GetSfxTime_s);
		addMember(l,PlayOneShot_s);
		addMember(l,PlayTwoShot_s);
		addMember(l,PlayOneShot3D_s);
		addMember(l,PlayOneShotAtPos_s);
		addMember(l,PlayLoop_s);
		addMember(l,PlayLoop2D_s);
		addMember(l,PlayLoop3D_s);
		addMember(l,PlayLoopAtPos_s);
		addMember(l,SetHandlerVolume_s);
		addMember(l,FadeHandlerVolume_s);
		addMember(l,FadeToStop_s);
		addMember(l,StopByHandler_s);
		addMember(l,StopByName_s);
		addMember(l,StopAllByName_s);
		addMember(l,IsHandlerNull_s);
		addMember(l,GetHandlerAudioSource_s);
		addMember(l,GetHandlerByName_s);
		addMember(l,GetHandlersByName_s);
		addMember(l,OnGamePause_s);
		addMember(l,FadeAudioListener_s);
		addMember(l,GetChannel_s);
		addMember(l,SetChannel_s);
		addMember(l,LoadConfig_s);
		addMember(l,StopGroupByName_s);
		addMember(l,MuteGroup_s);
		addMember(l,StopAllSfx_s);
		// false marks a static member, in contrast to the true used for the instance properties of
		// the other bindings.
		addMember(l,"TwoShotMinRate",get_TwoShotMinRate,set_TwoShotMinRate,false);
		addMember(l,"TwoShotMinLeftTime",get_TwoShotMinLeftTime,set_TwoShotMinLeftTime,false);
		createTypeMetatable(l,constructor, typeof(CSAudioMgr));
	}
}
