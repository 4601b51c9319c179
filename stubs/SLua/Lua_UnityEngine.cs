// Replacement for SLua's generated wrappers of the engine's own types: each registers the stand-in type
// under its full name with its parent (enums: their values), and no members, since no code of this
// project calls them through Lua.
using System;
using SLua;

public class Lua_UnityEngine_Type : LuaObject {
	protected static void reg(IntPtr l, Type t) {
		string name = t.FullName.Replace('+', '.');
		if (t.IsEnum) {
			getEnumTable(l, name);
			foreach (object v in Enum.GetValues(t)) addMember(l, Convert.ToInt32(v), v.ToString());
			LuaDLL.lua_pop(l, 1);
			return;
		}
		getTypeTable(l, name);
		createTypeMetatable(l, null, t, t.BaseType);
	}
}

public class Lua_UnityEngine_Application : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Application)); } }
public class Lua_UnityEngine_Object : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Object)); } }
public class Lua_UnityEngine_Component : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Component)); } }
public class Lua_UnityEngine_Behaviour : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Behaviour)); } }
public class Lua_UnityEngine_Camera : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Camera)); } }
public class Lua_UnityEngine_GameObject : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.GameObject)); } }
public class Lua_UnityEngine_Renderer : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Renderer)); } }
public class Lua_UnityEngine_TrailRenderer : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.TrailRenderer)); } }
public class Lua_UnityEngine_LineRenderer : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.LineRenderer)); } }
public class Lua_UnityEngine_Screen : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Screen)); } }
public class Lua_UnityEngine_MeshRenderer : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.MeshRenderer)); } }
public class Lua_UnityEngine_Input : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Input)); } }
public class Lua_UnityEngine_Vector3 : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Vector3)); } }
public class Lua_UnityEngine_Quaternion : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Quaternion)); } }
public class Lua_UnityEngine_Mathf : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Mathf)); } }
public class Lua_UnityEngine_Random : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Random)); } }
public class Lua_UnityEngine_Random_State : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Random.State)); } }
public class Lua_UnityEngine_Shader : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Shader)); } }
public class Lua_UnityEngine_Material : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Material)); } }
public class Lua_UnityEngine_Sprite : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Sprite)); } }
public class Lua_UnityEngine_SpriteRenderer : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.SpriteRenderer)); } }
public class Lua_UnityEngine_Sprites_DataUtility : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Sprites.DataUtility)); } }
public class Lua_UnityEngine_Time : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Time)); } }
public class Lua_UnityEngine_Transform : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Transform)); } }
public class Lua_UnityEngine_RectTransform : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.RectTransform)); } }
public class Lua_UnityEngine_Collider : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Collider)); } }
public class Lua_UnityEngine_AudioSource : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AudioSource)); } }
public class Lua_UnityEngine_AudioClip : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AudioClip)); } }
public class Lua_UnityEngine_AudioListener : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AudioListener)); } }
public class Lua_UnityEngine_AnimationClip : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AnimationClip)); } }
public class Lua_UnityEngine_Animation : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Animation)); } }
public class Lua_UnityEngine_AnimationState : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AnimationState)); } }
public class Lua_UnityEngine_RectTransformUtility : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.RectTransformUtility)); } }
public class Lua_UnityEngine_Canvas : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Canvas)); } }
public class Lua_UnityEngine_CanvasGroup : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.CanvasGroup)); } }
public class Lua_UnityEngine_CanvasRenderer : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.CanvasRenderer)); } }
public class Lua_UnityEngine_Event : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Event)); } }
public class Lua_UnityEngine_SendMessageOptions : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.SendMessageOptions)); } }
public class Lua_UnityEngine_Color : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Color)); } }
public class Lua_UnityEngine_Color32 : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Color32)); } }
public class Lua_UnityEngine_RenderingPath : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.RenderingPath)); } }
public class Lua_UnityEngine_DepthTextureMode : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.DepthTextureMode)); } }
public class Lua_UnityEngine_Plane : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Plane)); } }
public class Lua_UnityEngine_Ray : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Ray)); } }
public class Lua_UnityEngine_Events_UnityEventBase : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Events.UnityEventBase)); } }
public class Lua_UnityEngine_Events_UnityEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Events.UnityEvent)); } }
public class Lua_UnityEngine_Vector2 : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Vector2)); } }
public class Lua_UnityEngine_Vector4 : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Vector4)); } }
public class Lua_UnityEngine_EventSystems_UIBehaviour : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.UIBehaviour)); } }
public class Lua_UnityEngine_EventSystems_EventSystem : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventSystem)); } }
public class Lua_UnityEngine_EventSystems_EventTrigger : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventTrigger)); } }
public class Lua_UnityEngine_EventSystems_EventTrigger_TriggerEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventTrigger.TriggerEvent)); } }
public class Lua_UnityEngine_EventSystems_EventTrigger_Entry : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventTrigger.Entry)); } }
public class Lua_UnityEngine_EventSystems_EventTriggerType : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventTriggerType)); } }
public class Lua_UnityEngine_UI_Selectable : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Selectable)); } }
public class Lua_UnityEngine_UI_Button : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Button)); } }
public class Lua_UnityEngine_UI_Button_ButtonClickedEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Button.ButtonClickedEvent)); } }
public class Lua_UnityEngine_UI_Dropdown : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Dropdown)); } }
public class Lua_UnityEngine_UI_Dropdown_OptionData : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Dropdown.OptionData)); } }
public class Lua_UnityEngine_UI_Dropdown_OptionDataList : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Dropdown.OptionDataList)); } }
public class Lua_UnityEngine_UI_Dropdown_DropdownEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Dropdown.DropdownEvent)); } }
public class Lua_UnityEngine_UI_Graphic : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Graphic)); } }
public class Lua_UnityEngine_UI_GraphicRaycaster : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.GraphicRaycaster)); } }
public class Lua_UnityEngine_UI_GraphicRaycaster_BlockingObjects : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.GraphicRaycaster.BlockingObjects)); } }
public class Lua_UnityEngine_UI_MaskableGraphic : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.MaskableGraphic)); } }
public class Lua_UnityEngine_UI_Image : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Image)); } }
public class Lua_UnityEngine_UI_Image_Type : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Image.Type)); } }
public class Lua_UnityEngine_UI_InputField : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField)); } }
public class Lua_UnityEngine_UI_InputField_ContentType : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.ContentType)); } }
public class Lua_UnityEngine_UI_InputField_InputType : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.InputType)); } }
public class Lua_UnityEngine_UI_InputField_LineType : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.LineType)); } }
public class Lua_UnityEngine_UI_InputField_SubmitEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.SubmitEvent)); } }
public class Lua_UnityEngine_UI_InputField_OnChangeEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.OnChangeEvent)); } }
public class Lua_UnityEngine_UI_MaskableGraphic_CullStateChangedEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.MaskableGraphic.CullStateChangedEvent)); } }
public class Lua_UnityEngine_UI_ScrollRect : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ScrollRect)); } }
public class Lua_UnityEngine_UI_ScrollRect_MovementType : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ScrollRect.MovementType)); } }
public class Lua_UnityEngine_UI_ScrollRect_ScrollbarVisibility : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ScrollRect.ScrollbarVisibility)); } }
public class Lua_UnityEngine_UI_ScrollRect_ScrollRectEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent)); } }
public class Lua_UnityEngine_UI_Slider : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Slider)); } }
public class Lua_UnityEngine_UI_Slider_Direction : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Slider.Direction)); } }
public class Lua_UnityEngine_UI_Slider_SliderEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Slider.SliderEvent)); } }
public class Lua_UnityEngine_UI_Text : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Text)); } }
public class Lua_UnityEngine_UI_Toggle : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Toggle)); } }
public class Lua_UnityEngine_UI_Toggle_ToggleTransition : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Toggle.ToggleTransition)); } }
public class Lua_UnityEngine_UI_Toggle_ToggleEvent : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Toggle.ToggleEvent)); } }
public class Lua_UnityEngine_UI_ToggleGroup : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ToggleGroup)); } }
public class Lua_UnityEngine_UI_Shadow : Lua_UnityEngine_Type { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Shadow)); } }
