/*
 * Collects the registration callbacks for classes exposed to Lua into one array that a caller can
 * run against a given IntPtr. BindCustom holds no state; GetBindList only assembles delegates to
 * the static reg methods of the Lua_ wrapper classes and returns them, leaving when and how they
 * are invoked to its caller.
 */
namespace SLua {
    using System;
    using UnityEngine;
	[LuaBinder(3)]
	public class BindCustom {
		/// <summary>
		/// Get bind for types exported with attribute [CustomLuaClass]
		/// </summary>
		public static Action<IntPtr>[] GetBindList() {
			// Each element is a method group converted to Action<IntPtr>, so every reg named here
			// must be static, take one IntPtr and return void, or this initializer will not
			// compile. Wrappers for nested types and enums, such as
			// Lua_Formation_ENMU_SQUARE_STAT, sit right after their outer type's entry, while the
			// generic instantiations (List<int>, Dictionary<int,string>), the UnityEvent wrappers
			// and String come last.
			Action<IntPtr>[] action={
				Lua_BuildingGroundHelper.reg,
				Lua_BuildingGroundHelper_BuildingState.reg,
				Lua_BuildingUITexture.reg,
				Lua_CityBuildingContainer.reg,
				Lua_CityBuildingHelper.reg,
				Lua_CityMapFinder.reg,
				Lua_CityMesh.reg,
				Lua_CityRoad.reg,
				Lua_CityWallPatrolSoldierDummy.reg,
				Lua_LodCamera.reg,
				Lua_LodCastle.reg,
				Lua_LodDeposit.reg,
				Lua_LodScalerMgr.reg,
				Lua_MapCityManager.reg,
				Lua_MapProvinceNameStruct.reg,
				Lua_MapDataManager.reg,
				Lua_MapObjectAutoScale.reg,
				Lua_TerritoryMgr.reg,
				Lua_TroopLineMgr.reg,
				Lua_UVScrollerAndAnimator.reg,
				Lua_CSAudioHandler.reg,
				Lua_CSAudioMgr.reg,
				Lua_CSEnvSoundHandler.reg,
				Lua_CSEnvSoundMgr.reg,
				Lua_CSEnvSoundMgr_CSEnvSoundObj.reg,
				Lua_Common.reg,
				Lua_DeviceHelper.reg,
				Lua_DeviceHelper_LogType.reg,
				Lua_ExtHttp.reg,
				Lua_GamerInfoSmooth.reg,
				Lua_HTTPRequest.reg,
				Lua_HTTPResponse.reg,
				Lua_CSInputMgr.reg,
				Lua_FenvebexChatHelper.reg,
				Lua_LinkImageText.reg,
				Lua_LinkImageText_HrefClickEvent.reg,
				Lua_LinkImageText_HrefDrawEvent.reg,
				Lua_LLHSDKUtils.reg,
				Lua_AutoRotate.reg,
				Lua_ChangeColorHelper.reg,
				Lua_GraphicSettingMgr.reg,
				Lua_HeroSceneTouchHelper.reg,
				Lua_LightingHandler.reg,
				Lua_LightingManager.reg,
				Lua_OcclusionCullMgr.reg,
				Lua_SpriteDualHelper.reg,
				Lua_LocalPushNotification.reg,
				Lua_ResourceMgr.reg,
				Lua_RssAnimation.reg,
				Lua_RssAnimation_RssAniGroup.reg,
				Lua_TextureSheetAnimationRich.reg,
				Lua_TextureSheetAnimationSimple.reg,
				Lua_TileCollideItem.reg,
				Lua_TileCollideManager.reg,
				Lua_Unity3dUtils.reg,
				Lua_UnityGameDatas.reg,
				Lua_WeatherMgr.reg,
				Lua_CSKingdomGroupMgr.reg,
				Lua_CSWorldCamera.reg,
				Lua_FogSystem.reg,
				Lua_WorldCameraImpl.reg,
				Lua_InlineText.reg,
				Lua_InlineText_HrefClickEvent.reg,
				Lua_Citizen.reg,
				Lua_Citizen_ENMU_CITIZEN_STAT.reg,
				Lua_Citizen_ENMU_CARRY_RESOURCE_TYPE.reg,
				Lua_Formation.reg,
				Lua_Formation_ENMU_SQUARE_STAT.reg,
				Lua_Formation_ENMU_SQUARE_TYPE.reg,
				Lua_Formation_ENUM_FORMATION_CAMP.reg,
				Lua_FormationGuardian.reg,
				Lua_AnimCurveDict.reg,
				Lua_AttackPopupCurve.reg,
				Lua_ImageTextMiddleHelper.reg,
				Lua_ListView.reg,
				Lua_ListView_ListItem.reg,
				Lua_MakeChildrenGray.reg,
				Lua_MapElementUI.reg,
				Lua_ScrollView.reg,
				Lua_ScrollView_ScrollItem.reg,
				Lua_SmoothBar.reg,
				Lua_SpineAni.reg,
				Lua_SpineMgr.reg,
				Lua_StrategicMapElementUI.reg,
				Lua_UIClickListener.reg,
				Lua_UICommon.reg,
				Lua_UIEventTrigger.reg,
				Lua_UIRectConfig.reg,
				Lua_UISortOrderConfig.reg,
				Lua_System_Collections_Generic_List_1_int.reg,
				Lua_System_Collections_Generic_Dictionary_2_int_string.reg,
				LuaUnityEvent_string_int.reg,
				LuaUnityEvent_List_UnityEngine_Rect__string.reg,
				Lua_System_String.reg
			};
			// The initializer runs on each call, so every call returns a fresh array and a caller
			// that reorders or clears it does not affect later calls.
			return action;
		}
	}
}
