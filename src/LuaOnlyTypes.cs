// Types the game registers with Lua (src/SLua/BindCustom.cs) whose members no code of this project
// calls: each is here with no members, so that its registration works.

public class BuildingGroundHelper
{
    /// <summary>
    /// Lua reaches this as BuildingGroundHelper.BuildingState, so it stays nested; with no members
    /// it offers no named values.
    /// </summary>
    public enum BuildingState { }
}
public class BuildingUITexture { }
public class CityBuildingHelper { }
public class CityMapFinder { }
public class CityMesh { }
public class CityWallPatrolSoldierDummy { }
public class LodCastle { }
public class LodDeposit { }
public class MapProvinceNameStruct { }
public class MapDataManager { }
public class TerritoryMgr { }
public class UVScrollerAndAnimator { }
public class CSEnvSoundHandler { }
public class GamerInfoSmooth { }
public class LinkImageText
{
    /// <summary>
    /// Nested, so its full name includes LinkImageText, like every nested type in this group.
    /// </summary>
    public class HrefClickEvent { }
    public class HrefDrawEvent { }
}
public class GraphicSettingMgr { }
public class LightingHandler { }
public class OcclusionCullMgr { }
public class TextureSheetAnimationRich { }
public class TextureSheetAnimationSimple { }
public class UnityGameDatas { }
public class WeatherMgr { }
public class WorldCameraImpl { }
public class InlineText
{
    /// <summary>
    /// Shares only its short name with LinkImageText.HrefClickEvent; the two are separate types.
    /// </summary>
    public class HrefClickEvent { }
}
public class Citizen
{
    /// <summary>
    /// Empty like the enum above: a read of a named value from either of these finds none.
    /// </summary>
    public enum ENMU_CITIZEN_STAT { }
    public enum ENMU_CARRY_RESOURCE_TYPE { }
}
public class FormationGuardian { }
public class ListView
{
    public class ListItem { }
}
public class MakeChildrenGray { }
public class MapElementUI { }
public class ScrollView
{
    public class ScrollItem { }
}
public class SmoothBar { }
public class SpineAni { }
public class SpineMgr { }
public class UIEventTrigger { }
public class UIRectConfig { }
public class UISortOrderConfig { }
