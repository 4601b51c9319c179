/*
 * Binds CSAudioHandler to Lua: a constructor, five methods, read-write access to its state fields,
 * and a read-only audioSource. Instance functions take the handler from slot 1 with checkSelf and
 * their arguments from slot 2 on; GetHandler_s is static and starts at slot 1. Every function
 * pushes true first and returns the number of values it pushed. Lua therefore sees one value for
 * setters and void calls, and two for getters and calls with results. Any exception inside a
 * function is handed to error(l,e) rather than escaping into the Lua runtime.
 */
using System;
using SLua;
public class Lua_CSAudioHandler : LuaObject {
	/// <summary>
	/// Lua creating a CSAudioHandler lands here and gets one from the parameterless constructor.
	/// reg passes this function to createTypeMetatable, whereas the component bindings pass null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			CSAudioHandler o;
			o=new CSAudioHandler();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RawgetAudioSource(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			// Pushes the flag and whatever RawgetAudioSource returns; the audioSource field
			// further down is also readable but has no setter.
			var ret=self.RawgetAudioSource();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAudioName(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			// GetAudioName and the AudioName field are bound separately; this function pushes the
			// result of the method call.
			var ret=self.GetAudioName();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FadeVolume(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Single a1;
			// Lua calls handler:FadeVolume(number, number, boolean). The three arguments are read
			// from slots 2, 3 and 4 in that order, after the handler in slot 1.
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			System.Boolean a3;
			checkType(l,4,out a3);
			self.FadeVolume(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnDestroy(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			// OnDestroy is exposed as an ordinary method, so Lua can call it directly; the binding
			// adds nothing to the call itself.
			self.OnDestroy();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetHandler_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			// No checkSelf here: as a static call, its GameObject argument sits in slot 1, and the
			// result of CSAudioHandler.GetHandler follows the flag.
			checkType(l,1,out a1);
			var ret=CSAudioHandler.GetHandler(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gameObject(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gameObject);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gameObject(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			// Lua can point the handler at any GameObject; the converted value is assigned with no
			// further check here.
			self.gameObject=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_pos(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.pos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_pos(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			// Vector3 is a struct, so the handler stores its own copy of the position.
			self.pos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AudioName(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AudioName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AudioName(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.AudioName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Config(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Config);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Config(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			CSAudioConfig v;
			// Config, Group and GroupConfig each convert slot 2 to their own type (CSAudioConfig,
			// CSAudioGroup and CSAudioGroupConfig) before the assignment.
			checkType(l,2,out v);
			self.Config=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Group(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Group);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Group(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			CSAudioGroup v;
			checkType(l,2,out v);
			self.Group=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GroupConfig(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.GroupConfig);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GroupConfig(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			CSAudioGroupConfig v;
			checkType(l,2,out v);
			self.GroupConfig=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsSfx(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsSfx);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsSfx(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.IsSfx=v;
			pushValue(l,true);
			// Setters return 1, so Lua gets back only the success flag.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsLoop(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsLoop);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsLoop(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.IsLoop=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsPlaying(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsPlaying);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsPlaying(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// State flags such as IsPlaying, IsDestroyed and IsFading are as writable from Lua as
			// any setting; this function only assigns the boolean.
			self.IsPlaying=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsDestroyed(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsDestroyed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsDestroyed(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.IsDestroyed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NeedDestroyGameObject(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.NeedDestroyGameObject);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_NeedDestroyGameObject(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// A plain boolean assignment; whatever it changes about destruction is decided inside
			// CSAudioHandler.
			self.NeedDestroyGameObject=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Volume(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Volume);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Volume(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			// The float is stored as given; this binding does no range check on volume values.
			self.Volume=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsFading(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsFading);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsFading(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.IsFading=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FadeToVolume(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.FadeToVolume);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_FadeToVolume(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.FadeToVolume=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FadeSpeed(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.FadeSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_FadeSpeed(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.FadeSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DestroyWhenDoneFade(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.DestroyWhenDoneFade);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_DestroyWhenDoneFade(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.DestroyWhenDoneFade=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AudioIndex(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AudioIndex);
			// Getters return 2: the flag, then the field's current value.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AudioIndex(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Int32 v;
			// Read as System.Int32, unlike the Single used for the volume, fade and timing fields.
			checkType(l,2,out v);
			self.AudioIndex=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TimeToNext(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TimeToNext);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TimeToNext(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.TimeToNext=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_audioSource(IntPtr l) {
		try {
			CSAudioHandler self=(CSAudioHandler)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.audioSource);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Adds the methods, then each property with its getter, setter and true to mark an instance
	/// member, and builds the metatable last.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"CSAudioHandler");
		addMember(l,RawgetAudioSource);
		addMember(l,GetAudioName);
		addMember(l,FadeVolume);
		addMember(l,OnDestroy);
		// GetHandler_s is added like the instance methods; what sets it apart is its name ending
		// and that it reads no self.
		addMember(l,GetHandler_s);
		// The property names given here are the names Lua uses, and they match the C# field names
		// one for one.
		addMember(l,"gameObject",get_gameObject,set_gameObject,true);
		addMember(l,"pos",get_pos,set_pos,true);
		addMember(l,"AudioName",get_AudioName,set_AudioName,true);
		addMember(l,"Config",get_Config,set_Config,true);
		addMember(l,"Group",get_Group,set_Group,true);
		addMember(l,"GroupConfig",get_GroupConfig,set_GroupConfig,true);
		addMember(l,"IsSfx",get_IsSfx,set_IsSfx,true);
		addMember(l,"IsLoop",get_IsLoop,set_IsLoop,true);
		addMember(l,"IsPlaying",get_IsPlaying,set_IsPlaying,true);
		addMember(l,"IsDestroyed",get_IsDestroyed,set_IsDestroyed,true);
		addMember(l,"NeedDestroyGameObject",get_NeedDestroyGameObject,set_NeedDestroyGameObject,true);
		addMember(l,"Volume",get_Volume,set_Volume,true);
		addMember(l,"IsFading",get_IsFading,set_IsFading,true);
		addMember(l,"FadeToVolume",get_FadeToVolume,set_FadeToVolume,true);
		addMember(l,"FadeSpeed",get_FadeSpeed,set_FadeSpeed,true);
		addMember(l,"DestroyWhenDoneFade",get_DestroyWhenDoneFade,set_DestroyWhenDoneFade,true);
		addMember(l,"AudioIndex",get_AudioIndex,set_AudioIndex,true);
		addMember(l,"TimeToNext",get_TimeToNext,set_TimeToNext,true);
		// A null setter: Lua can read audioSource through this binding, but there is no function
		// to assign it.
		addMember(l,"audioSource",get_audioSource,null,true);
		// Registers the constructor and names no base type.
		createTypeMetatable(l,constructor, typeof(CSAudioHandler));
	}
}
