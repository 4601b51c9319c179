/*
 * Registers with Lua a set of types that have no bound members here. Each goes through a
 * LuaTypeWrapper subclass whose single static reg(l) passes the type to the inherited reg. A class
 * name is the type name with Lua_ in front and the dots of nested types turned into underscores.
 * The two generic collection types also hand over an explicit name, in which the arity and type
 * arguments are spelled out with underscores.
 */
using System;

// Registrations of the member-less types in LuaOnlyTypes.cs, CSEnvSoundMgr.CSEnvSoundObj and three BCL types the bind list names.
public class Lua_BuildingGroundHelper : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(BuildingGroundHelper)); } }
/// <summary>
/// The nested type is passed as BuildingGroundHelper.BuildingState, and the class name joins the
/// two parts with an underscore.
/// </summary>
public class Lua_BuildingGroundHelper_BuildingState : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(BuildingGroundHelper.BuildingState)); } }
public class Lua_BuildingUITexture : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(BuildingUITexture)); } }
public class Lua_CityBuildingHelper : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(CityBuildingHelper)); } }
public class Lua_CityMapFinder : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(CityMapFinder)); } }
public class Lua_CityMesh : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(CityMesh)); } }
public class Lua_CityWallPatrolSoldierDummy : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(CityWallPatrolSoldierDummy)); } }
public class Lua_LodCastle : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(LodCastle)); } }
public class Lua_LodDeposit : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(LodDeposit)); } }
public class Lua_MapProvinceNameStruct : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(MapProvinceNameStruct)); } }
public class Lua_MapDataManager : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(MapDataManager)); } }
public class Lua_TerritoryMgr : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(TerritoryMgr)); } }
public class Lua_UVScrollerAndAnimator : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UVScrollerAndAnimator)); } }
public class Lua_CSEnvSoundHandler : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(CSEnvSoundHandler)); } }
public class Lua_GamerInfoSmooth : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(GamerInfoSmooth)); } }
public class Lua_LinkImageText : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(LinkImageText)); } }
/// <summary>
/// Each nested type of LinkImageText, HrefClickEvent and HrefDrawEvent, has its own wrapper line
/// next to the one for its outer class.
/// </summary>
public class Lua_LinkImageText_HrefClickEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(LinkImageText.HrefClickEvent)); } }
public class Lua_LinkImageText_HrefDrawEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(LinkImageText.HrefDrawEvent)); } }
public class Lua_GraphicSettingMgr : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(GraphicSettingMgr)); } }
public class Lua_LightingHandler : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(LightingHandler)); } }
public class Lua_OcclusionCullMgr : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(OcclusionCullMgr)); } }
public class Lua_TextureSheetAnimationRich : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(TextureSheetAnimationRich)); } }
public class Lua_TextureSheetAnimationSimple : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(TextureSheetAnimationSimple)); } }
public class Lua_UnityGameDatas : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityGameDatas)); } }
public class Lua_WeatherMgr : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(WeatherMgr)); } }
public class Lua_WorldCameraImpl : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(WorldCameraImpl)); } }
public class Lua_InlineText : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(InlineText)); } }
/// <summary>
/// InlineText.HrefClickEvent is a different type from LinkImageText.HrefClickEvent, so the class
/// names carry the outer type to keep them apart.
/// </summary>
public class Lua_InlineText_HrefClickEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(InlineText.HrefClickEvent)); } }
public class Lua_Citizen : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(Citizen)); } }
/// <summary>
/// Citizen's nested types ENMU_CITIZEN_STAT and ENMU_CARRY_RESOURCE_TYPE each get a wrapper as
/// well.
/// </summary>
public class Lua_Citizen_ENMU_CITIZEN_STAT : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(Citizen.ENMU_CITIZEN_STAT)); } }
public class Lua_Citizen_ENMU_CARRY_RESOURCE_TYPE : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(Citizen.ENMU_CARRY_RESOURCE_TYPE)); } }
public class Lua_FormationGuardian : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(FormationGuardian)); } }
/// <summary>
/// ListView and ScrollView each come with their item type, ListView.ListItem and
/// ScrollView.ScrollItem, on the following lines.
/// </summary>
public class Lua_ListView : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(ListView)); } }
public class Lua_ListView_ListItem : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(ListView.ListItem)); } }
public class Lua_MakeChildrenGray : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(MakeChildrenGray)); } }
public class Lua_MapElementUI : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(MapElementUI)); } }
public class Lua_ScrollView : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(ScrollView)); } }
public class Lua_ScrollView_ScrollItem : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(ScrollView.ScrollItem)); } }
public class Lua_SmoothBar : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(SmoothBar)); } }
public class Lua_SpineAni : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(SpineAni)); } }
public class Lua_SpineMgr : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(SpineMgr)); } }
public class Lua_UIEventTrigger : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UIEventTrigger)); } }
public class Lua_UIRectConfig : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UIRectConfig)); } }
public class Lua_UISortOrderConfig : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UISortOrderConfig)); } }
/// <summary>
/// The closed generic type List&lt;int&gt; is passed together with the name
/// System.Collections.Generic.List_1_int. The namespace keeps its dots, and the arity and argument
/// are joined by underscores.
/// </summary>
public class Lua_System_Collections_Generic_List_1_int : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(System.Collections.Generic.List<int>), "System.Collections.Generic.List_1_int"); } }
/// <summary>
/// Dictionary&lt;int, string&gt; follows the same pattern, with arity 2 and both type arguments in
/// order.
/// </summary>
public class Lua_System_Collections_Generic_Dictionary_2_int_string : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(System.Collections.Generic.Dictionary<int, string>), "System.Collections.Generic.Dictionary_2_int_string"); } }
/// <summary>
/// string is passed without a name, like the project types above.
/// </summary>
public class Lua_System_String : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(string)); } }
/// <summary>
/// CSEnvSoundMgr.CSEnvSoundObj follows the same nested-type naming.
/// </summary>
public class Lua_CSEnvSoundMgr_CSEnvSoundObj : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(CSEnvSoundMgr.CSEnvSoundObj)); } }
