/*
 * Exposes the static members of FogSystem to Lua scripts through SLua. Each wrapper reads its
 * arguments from the Lua stack by position and forwards them to the matching FogSystem call. It
 * then pushes a true status followed by any result. Exceptions thrown while checking arguments or
 * inside FogSystem are caught and passed to error, so they are reported to Lua and do not cross
 * the native boundary. reg must run for a Lua state before scripts use the FogSystem table; it
 * binds the wrappers and four static properties, then builds the metatable.
 */
using System;
using SLua;
using UnityEngine;

/// <summary>
/// Holds no state of its own. Each wrapper returns the number of values it left on the Lua stack,
/// and Lua receives these as multiple return values.
/// </summary>
public class Lua_FogSystem : LuaObject
{
	/// <summary>
	/// Tags the method so it can be handed to native Lua code as a callback, which ahead-of-time
	/// compiled platforms require for managed methods called from native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetWorldHitPosition_s(IntPtr l)
	{
		try
		{
			int x;
			// Static calls have no self value on the stack, so arguments start at index 1: x is
			// read from index 1 and y from index 2.
			checkType(l, 1, out x);
			int y;
			checkType(l, 2, out y);
			Vector3 worldHitPosition = FogSystem.GetWorldHitPosition(x, y);
			// The leading true is the success flag and is pushed before the result, so a Lua
			// caller gets two values, for example true and the Vector3.
			pushValue(l, true);
			pushValue(l, worldHitPosition);
			// The returned count must match the number of values pushed above, or Lua would read
			// the wrong stack slots.
			return 2;
		}
		catch (Exception e)
		{
			// error reports the exception to Lua and returns the count of values it pushed; this
			// method passes that count back unchanged.
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SaveDisabled_s(IntPtr l)
	{
		try
		{
			string key;
			checkType(l, 1, out key);
			byte[] data;
			// checkArray turns the Lua value at index 2 into a byte array; a value that cannot be
			// converted throws and lands in the catch below.
			checkArray(l, 2, out data);
			FogSystem.SaveDisabled(key, data);
			pushValue(l, true);
			// Only the status flag is returned, because SaveDisabled gives no result.
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadDisabled_s(IntPtr l)
	{
		try
		{
			string key;
			checkType(l, 1, out key);
			int value;
			checkType(l, 2, out value);
			// The bool from LoadDisabled is passed straight back as the second return value.
			bool loaded = FogSystem.LoadDisabled(key, value);
			pushValue(l, true);
			pushValue(l, loaded);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int InitFogSystem_s(IntPtr l)
	{
		try
		{
			int width;
			checkType(l, 1, out width);
			byte[] buffer;
			checkArray(l, 2, out buffer);
			Transform container;
			// The generic overload is used for the Unity object; the Lua value at index 3 must
			// wrap a Transform.
			checkType<Transform>(l, 3, out container);
			// The argument order is width, buffer, container. If a script swaps them, the type
			// check at the mismatched index throws.
			FogSystem.InitFogSystem(width, buffer, container);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int BuildConnections_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			bool playerAdd;
			// The third argument is read as a Lua boolean.
			checkType(l, 3, out playerAdd);
			FogSystem.BuildConnections(x, z, playerAdd);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetConnection_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			// The short result reaches Lua as a plain number, the same as the int results of the
			// other wrappers.
			short connection = FogSystem.GetConnection(x, z);
			pushValue(l, true);
			pushValue(l, connection);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CanExploreTile_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			// The int from CanExploreTile is returned as is, with no mapping to a Lua boolean.
			int explore = FogSystem.CanExploreTile(x, z);
			pushValue(l, true);
			pushValue(l, explore);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int HasFogAt_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			bool useTempOpen;
			checkType(l, 3, out useTempOpen);
			// For a Lua call with (3, 5, true), x is 3, z is 5 and useTempOpen is true, and the
			// script receives true followed by the fog flag.
			bool hasFog = FogSystem.HasFogAt(x, z, useTempOpen);
			pushValue(l, true);
			pushValue(l, hasFog);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int HasGroupOpen_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			bool open = FogSystem.HasGroupOpen(x, z);
			pushValue(l, true);
			pushValue(l, open);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int HasDisabledAt_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			bool disabled = FogSystem.HasDisabledAt(x, z);
			pushValue(l, true);
			pushValue(l, disabled);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OpenFog_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			FogSystem.OpenFog(x, z);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddFog_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			FogSystem.AddFog(x, z);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddTempOpenFog_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			// Unlike RemoveTempOpenFog below, which returns only the status, this wrapper passes
			// back the bool result of FogSystem.
			bool added = FogSystem.AddTempOpenFog(x, z);
			pushValue(l, true);
			pushValue(l, added);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RemoveTempOpenFog_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			FogSystem.RemoveTempOpenFog(x, z);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IsAllFogClear_s(IntPtr l)
	{
		try
		{
			// Reads no arguments, so any values a script passes are not looked at.
			bool clear = FogSystem.IsAllFogClear();
			pushValue(l, true);
			pushValue(l, clear);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindFogClosestAt_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			// The Vector2 result is pushed as one value after the status flag.
			Vector2 closest = FogSystem.FindFogClosestAt(x, z);
			pushValue(l, true);
			pushValue(l, closest);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindGroupForUseItem_s(IntPtr l)
	{
		try
		{
			int itemId;
			checkType(l, 1, out itemId);
			float radius;
			// The radius is read as a float and sits at index 2. IsAllOpenedArround reads its
			// radius as an int at index 3, so the two calls are not interchangeable.
			checkType(l, 2, out radius);
			int x;
			checkType(l, 3, out x);
			int z;
			checkType(l, 4, out z);
			Vector2 group = FogSystem.FindGroupForUseItem(itemId, radius, x, z);
			pushValue(l, true);
			pushValue(l, group);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IsAllOpenedArround_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			int radius;
			checkType(l, 3, out radius);
			// The order is x, z, radius; for (10, 4, 2), x is 10, z is 4 and radius is 2.
			bool opened = FogSystem.IsAllOpenedArround(x, z, radius);
			pushValue(l, true);
			pushValue(l, opened);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ChangeLevel_s(IntPtr l)
	{
		try
		{
			int level;
			checkType(l, 1, out level);
			FogSystem.ChangeLevel(level);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateFadeGroup_s(IntPtr l)
	{
		try
		{
			int instanceId;
			checkType(l, 1, out instanceId);
			int groupmodelId;
			checkType(l, 2, out groupmodelId);
			int gtype;
			checkType(l, 3, out gtype);
			// All three arguments are ints, read in the order instanceId, groupmodelId, gtype.
			bool created = FogSystem.CreateFadeGroup(instanceId, groupmodelId, gtype);
			pushValue(l, true);
			pushValue(l, created);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FadeTile2Id_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			// Pairs with FadeId2Tile below: this maps a tile to an int id, and that one maps an id
			// back to a tile as a Vector2.
			int fadeId = FogSystem.FadeTile2Id(x, z);
			pushValue(l, true);
			pushValue(l, fadeId);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FadeId2Tile_s(IntPtr l)
	{
		try
		{
			int fadeId;
			checkType(l, 1, out fadeId);
			// The tile comes back as a Vector2 and not as two numbers, so scripts read its
			// components from the one value.
			Vector2 tile = FogSystem.FadeId2Tile(fadeId);
			pushValue(l, true);
			pushValue(l, tile);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RemoveFadeGroupByType_s(IntPtr l)
	{
		try
		{
			int gtype;
			checkType(l, 1, out gtype);
			FogSystem.RemoveFadeGroupByType(gtype);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RemoveFadeGroupById_s(IntPtr l)
	{
		try
		{
			int instanceId;
			checkType(l, 1, out instanceId);
			FogSystem.RemoveFadeGroupById(instanceId);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ResetFadeObject_s(IntPtr l)
	{
		try
		{
			MeshRenderer rend;
			// The Lua value at index 1 must wrap a MeshRenderer, or the check throws.
			checkType<MeshRenderer>(l, 1, out rend);
			FogSystem.ResetFadeObject(rend);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateFogAt_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			// The GameObject is pushed to Lua as an object reference after the status flag.
			GameObject fog = FogSystem.CreateFogAt(x, z);
			pushValue(l, true);
			pushValue(l, fog);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ReleaseFogAt_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			int z;
			checkType(l, 2, out z);
			FogSystem.ReleaseFogAt(x, z);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ClearFogMap_s(IntPtr l)
	{
		try
		{
			// Takes no arguments and returns only the status flag.
			FogSystem.ClearFogMap();
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ClearAllFogTileCache_s(IntPtr l)
	{
		try
		{
			// Like ClearFogMap, takes no arguments and returns only the status.
			FogSystem.ClearAllFogTileCache();
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_FogNumber(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Getters ignore whatever sits at index 1 and push the current static value after the
			// status flag.
			pushValue(l, FogSystem.FogNumber);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_FogNumber(IntPtr l)
	{
		try
		{
			int fogNumber;
			// Setters read the new value from index 2, because index 1 holds the table or object
			// being assigned to; they return only the status.
			checkType(l, 2, out fogNumber);
			FogSystem.FogNumber = fogNumber;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_LodLevel(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, FogSystem.LodLevel);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_LodLevel(IntPtr l)
	{
		try
		{
			int lodLevel;
			checkType(l, 2, out lodLevel);
			// Reads from index 2 for the same reason as the FogNumber setter.
			FogSystem.LodLevel = lodLevel;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GROUP_SIZE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, FogSystem.GROUP_SIZE);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_GROUP_SIZE(IntPtr l)
	{
		try
		{
			int groupSize;
			checkType(l, 2, out groupSize);
			// GROUP_SIZE can be written from Lua through this setter despite its constant-style
			// name.
			FogSystem.GROUP_SIZE = groupSize;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_exploreSelected(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, FogSystem.exploreSelected);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_exploreSelected(IntPtr l)
	{
		try
		{
			Color exploreSelected;
			// The value at index 2 must convert to a Unity Color.
			checkType(l, 2, out exploreSelected);
			FogSystem.exploreSelected = exploreSelected;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	public static void reg(IntPtr l)
	{
		// Pushes the table that scripts reach under the name FogSystem. The addMember calls below
		// fill it, so this call must come first.
		getTypeTable(l, "FogSystem");
		// Each wrapper is registered by its delegate, and its Lua name comes from the method name,
		// so renaming a wrapper changes what scripts must call.
		addMember(l, GetWorldHitPosition_s);
		addMember(l, SaveDisabled_s);
		addMember(l, LoadDisabled_s);
		addMember(l, InitFogSystem_s);
		addMember(l, BuildConnections_s);
		addMember(l, GetConnection_s);
		addMember(l, CanExploreTile_s);
		addMember(l, HasFogAt_s);
		addMember(l, HasGroupOpen_s);
		addMember(l, HasDisabledAt_s);
		addMember(l, OpenFog_s);
		addMember(l, AddFog_s);
		addMember(l, AddTempOpenFog_s);
		addMember(l, RemoveTempOpenFog_s);
		addMember(l, IsAllFogClear_s);
		addMember(l, FindFogClosestAt_s);
		addMember(l, FindGroupForUseItem_s);
		addMember(l, IsAllOpenedArround_s);
		addMember(l, ChangeLevel_s);
		addMember(l, CreateFadeGroup_s);
		addMember(l, FadeTile2Id_s);
		addMember(l, FadeId2Tile_s);
		addMember(l, RemoveFadeGroupByType_s);
		addMember(l, RemoveFadeGroupById_s);
		addMember(l, ResetFadeObject_s);
		addMember(l, CreateFogAt_s);
		addMember(l, ReleaseFogAt_s);
		addMember(l, ClearFogMap_s);
		addMember(l, ClearAllFogTileCache_s);
		// Properties are registered under explicit names with a getter and a setter; false marks
		// them as non-instance members, matching the static FogSystem fields.
		addMember(l, "FogNumber", get_FogNumber, set_FogNumber, false);
		addMember(l, "LodLevel", get_LodLevel, set_LodLevel, false);
		addMember(l, "GROUP_SIZE", get_GROUP_SIZE, set_GROUP_SIZE, false);
		addMember(l, "exploreSelected", get_exploreSelected, set_exploreSelected, false);
		// Called last, once all members are added: null gives Lua no constructor for FogSystem,
		// and MonoBehaviour is recorded as its base type.
		createTypeMetatable(l, null, typeof(FogSystem), typeof(MonoBehaviour));
	}
}
