/*
 * Exposes RssAnimation.RssAniGroup to Lua through SLua, so Lua scripts can create a group, call
 * its ClearData, OnMapMoved and Update methods, and read or write its public fields. Every wrapper
 * follows one stack protocol. The instance is fetched from stack slot 1 and any argument from slot
 * 2. A leading true is pushed as a success flag, followed by the result for getters and the
 * constructor. Any exception is turned into a Lua error by error(l,e). reg builds the Lua type
 * table. It must run once per Lua state before scripts use the type, and createTypeMetatable has
 * to come last to seal the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SLua;

/// <summary>
/// Stateless bridge: every member is static and only moves values between the Lua stack and a
/// RssAniGroup instance, so the animation state lives entirely in that instance.
/// </summary>
public class Lua_RssAnimation_RssAniGroup : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// The parameterless constructor is the only one offered to Lua; any constructor
			// arguments from Lua are not read.
			RssAnimation.RssAniGroup o;
			o=new RssAnimation.RssAniGroup();
			// The true flag comes first so the Lua side gets (true, object) and can tell success
			// from the error path.
			pushValue(l, true);
			pushValue(l, o);
			// The return value is the number of values pushed: the flag plus the new object.
			return 2;
		}
		catch(Exception e) {
			// On failure, error(l,e) reports the exception to Lua, and its return value becomes
			// this function's result count.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearData(IntPtr l) {
		try {
			// checkSelf reads slot 1, the receiver of a colon call such as group:ClearData(). The
			// cast throws if it holds another type, and the catch turns that into a Lua error.
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			self.ClearData();
			// Void methods push only the success flag, so the count is 1.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnMapMoved(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			self.OnMapMoved();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Update(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			System.Single a1;
			// The elapsed-time argument is read from slot 2 as a float. A missing or non-numeric
			// value makes checkType throw before self.Update runs, so the group is left unchanged.
			checkType(l,2,out a1);
			self.Update(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_rssAniItems(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			// Getters push the flag and then the field value, hence a count of 2; the Lua caller
			// receives the value after the flag.
			pushValue(l,self.m_rssAniItems);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_rssAniItems(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			System.Collections.Generic.List<RssAnimation.RssAniItem> v;
			// The generic checkType overload is used because the field type is a List of
			// RssAniItem rather than a primitive.
			checkType<System.Collections.Generic.List<RssAnimation.RssAniItem>>(l,2,out v);
			// Assigning replaces the whole list reference on the group; individual items are not
			// merged.
			self.m_rssAniItems=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_step1TotalClock(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_step1TotalClock);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_step1TotalClock(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			System.Single v;
			// The clock and timing fields are all floats, read from slot 2 with the same Single
			// overload.
			checkType(l,2,out v);
			self.m_step1TotalClock=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_step2TotalClock(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_step2TotalClock);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_step2TotalClock(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.m_step2TotalClock=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_step1VT(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_step1VT);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_step1VT(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.m_step1VT=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_tClock(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_tClock);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_tClock(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.m_tClock=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_passFrame(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_passFrame);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_passFrame(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			// m_passFrame is the one Int32 field, so the Int32 overload of checkType is used here.
			System.Int32 v;
			checkType(l,2,out v);
			self.m_passFrame=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_step1Dist(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_step1Dist);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_step1Dist(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.m_step1Dist=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_is2D(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_is2D);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_is2D(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			// The flag is read as a Boolean from slot 2; a value that checkType cannot read as a
			// Boolean makes it throw.
			System.Boolean v;
			checkType(l,2,out v);
			self.m_is2D=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_scaleSpeed(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_scaleSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_scaleSpeed(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			// Vector3 is a struct, so Lua must call this setter to change m_scaleSpeed. Editing a
			// vector obtained from the getter changes only that copy.
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.m_scaleSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_randomDirectFactor(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_randomDirectFactor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_randomDirectFactor(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.m_randomDirectFactor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_startPos(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_startPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_startPos(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			// The same copy rule applies to m_startPos: only assigning a whole Vector3 through
			// this setter moves the start point.
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.m_startPos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_targetPos(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_targetPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_targetPos(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.m_targetPos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_targetUIPos(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_targetUIPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_targetUIPos(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			// m_targetUIPos has its own setter, separate from m_targetPos, so each of the two
			// positions is assigned independently.
			self.m_targetUIPos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_callbackLuaTab(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_callbackLuaTab);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_callbackLuaTab(IntPtr l) {
		try {
			RssAnimation.RssAniGroup self=(RssAnimation.RssAniGroup)checkSelf(l);
			// The value is taken as an SLua LuaTable, so only a Lua table can be stored in
			// m_callbackLuaTab.
			SLua.LuaTable v;
			checkType(l,2,out v);
			// The group keeps a reference to that Lua table after this call returns.
			self.m_callbackLuaTab=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Registers every wrapper on the Lua side. Adding a new field or method needs both a wrapper
	/// and an addMember call here, placed before createTypeMetatable.
	/// </summary>
	static public void reg(IntPtr l) {
		// The type table is keyed by the full name "RssAnimation.RssAniGroup", which Lua scripts
		// use to reach the class.
		getTypeTable(l,"RssAnimation.RssAniGroup");
		// Methods are registered without an explicit name, so SLua uses the C# delegate's own
		// name: ClearData, OnMapMoved and Update.
		addMember(l,ClearData);
		addMember(l,OnMapMoved);
		addMember(l,Update);
		// Each field is registered as a property with its getter and setter; the final true marks
		// it as an instance member, reached through an object rather than the class.
		addMember(l,"m_rssAniItems",get_m_rssAniItems,set_m_rssAniItems,true);
		addMember(l,"m_step1TotalClock",get_m_step1TotalClock,set_m_step1TotalClock,true);
		addMember(l,"m_step2TotalClock",get_m_step2TotalClock,set_m_step2TotalClock,true);
		addMember(l,"m_step1VT",get_m_step1VT,set_m_step1VT,true);
		addMember(l,"m_tClock",get_m_tClock,set_m_tClock,true);
		addMember(l,"m_passFrame",get_m_passFrame,set_m_passFrame,true);
		addMember(l,"m_step1Dist",get_m_step1Dist,set_m_step1Dist,true);
		addMember(l,"m_is2D",get_m_is2D,set_m_is2D,true);
		addMember(l,"m_scaleSpeed",get_m_scaleSpeed,set_m_scaleSpeed,true);
		addMember(l,"m_randomDirectFactor",get_m_randomDirectFactor,set_m_randomDirectFactor,true);
		addMember(l,"m_startPos",get_m_startPos,set_m_startPos,true);
		addMember(l,"m_targetPos",get_m_targetPos,set_m_targetPos,true);
		addMember(l,"m_targetUIPos",get_m_targetUIPos,set_m_targetUIPos,true);
		addMember(l,"m_callbackLuaTab",get_m_callbackLuaTab,set_m_callbackLuaTab,true);
		// Closing step: attaches the constructor and binds the table to
		// typeof(RssAnimation.RssAniGroup), so objects pushed from C# carry these members in Lua.
		createTypeMetatable(l,constructor, typeof(RssAnimation.RssAniGroup));
	}
}
