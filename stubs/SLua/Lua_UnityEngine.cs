// Replacement for SLua's generated wrappers of the engine's own types: each registers the stand-in type
// under its full name with its parent (enums: their values), and no members, since no code of this
// project calls them through Lua; GameObject has GetComponent alone. LuaTypeWrapper serves the game's
// member-less types the same way.
using System;
using SLua;

public class LuaTypeWrapper : LuaObject {
	protected static void reg(IntPtr l, Type t, string name = null) {
		name = name ?? t.FullName.Replace('+', '.');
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

public class Lua_UnityEngine_Application : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Application)); } }
public class Lua_UnityEngine_Object : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Object)); } }
public class Lua_UnityEngine_Component : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Component)); } }
public class Lua_UnityEngine_Behaviour : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Behaviour)); } }
public class Lua_UnityEngine_Camera : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Camera)); } }
// GameObject's one member: the way the game's Lua reaches a component, by its type table or its class
// name; nil when the object has none.
public class Lua_UnityEngine_GameObject : LuaTypeWrapper {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetComponent(IntPtr l) {
		try {
			UnityEngine.GameObject self = checkSelf<UnityEngine.GameObject>(l);
			UnityEngine.Component c = null;
			if (LuaDLL.lua_type(l, 2) == LuaTypes.LUA_TSTRING) {
				string name;
				checkType(l, 2, out name);
				foreach (UnityEngine.Component x in self.GetComponents<UnityEngine.Component>()) {
					if (x.GetType().Name == name || x.GetType().FullName == name) {
						c = x;
						break;
					}
				}
			}
			else {
				Type t;
				checkType(l, 2, out t);
				c = self.GetComponent(t);
			}
			pushValue(l, true);
			pushValue(l, c);
			return 2;
		}
		catch (Exception e) {
			return error(l, e);
		}
	}
	public static void reg(IntPtr l) {
		getTypeTable(l, "UnityEngine.GameObject");
		addMember(l, GetComponent);
		createTypeMetatable(l, null, typeof(UnityEngine.GameObject), typeof(UnityEngine.Object));
	}
}
public class Lua_UnityEngine_Renderer : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Renderer)); } }
public class Lua_UnityEngine_TrailRenderer : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.TrailRenderer)); } }
public class Lua_UnityEngine_LineRenderer : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.LineRenderer)); } }
public class Lua_UnityEngine_Screen : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Screen)); } }
public class Lua_UnityEngine_MeshRenderer : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.MeshRenderer)); } }
public class Lua_UnityEngine_Input : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Input)); } }
public class Lua_UnityEngine_Vector3 : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Vector3)); } }
public class Lua_UnityEngine_Quaternion : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Quaternion)); } }
public class Lua_UnityEngine_Mathf : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Mathf)); } }
public class Lua_UnityEngine_Random : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Random)); } }
public class Lua_UnityEngine_Random_State : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Random.State)); } }
public class Lua_UnityEngine_Shader : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Shader)); } }
public class Lua_UnityEngine_Material : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Material)); } }
public class Lua_UnityEngine_Sprite : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Sprite)); } }
public class Lua_UnityEngine_SpriteRenderer : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.SpriteRenderer)); } }
public class Lua_UnityEngine_Sprites_DataUtility : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Sprites.DataUtility)); } }
public class Lua_UnityEngine_Time : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Time)); } }
public class Lua_UnityEngine_Transform : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Transform)); } }
public class Lua_UnityEngine_RectTransform : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.RectTransform)); } }
public class Lua_UnityEngine_Collider : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Collider)); } }
public class Lua_UnityEngine_AudioSource : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AudioSource)); } }
public class Lua_UnityEngine_AudioClip : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AudioClip)); } }
public class Lua_UnityEngine_AudioListener : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AudioListener)); } }
public class Lua_UnityEngine_AnimationClip : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AnimationClip)); } }
public class Lua_UnityEngine_Animation : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Animation)); } }
public class Lua_UnityEngine_AnimationState : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.AnimationState)); } }
public class Lua_UnityEngine_RectTransformUtility : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.RectTransformUtility)); } }
public class Lua_UnityEngine_Canvas : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Canvas)); } }
public class Lua_UnityEngine_CanvasGroup : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.CanvasGroup)); } }
public class Lua_UnityEngine_CanvasRenderer : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.CanvasRenderer)); } }
public class Lua_UnityEngine_Event : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Event)); } }
public class Lua_UnityEngine_SendMessageOptions : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.SendMessageOptions)); } }
public class Lua_UnityEngine_Color : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Color)); } }
public class Lua_UnityEngine_Color32 : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Color32)); } }
public class Lua_UnityEngine_RenderingPath : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.RenderingPath)); } }
public class Lua_UnityEngine_DepthTextureMode : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.DepthTextureMode)); } }
public class Lua_UnityEngine_Plane : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Plane)); } }
public class Lua_UnityEngine_Ray : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Ray)); } }
public class Lua_UnityEngine_Events_UnityEventBase : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Events.UnityEventBase)); } }
public class Lua_UnityEngine_Events_UnityEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Events.UnityEvent)); } }
public class Lua_UnityEngine_Vector2 : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Vector2)); } }
public class Lua_UnityEngine_Vector4 : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.Vector4)); } }
public class Lua_UnityEngine_EventSystems_UIBehaviour : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.UIBehaviour)); } }
public class Lua_UnityEngine_EventSystems_EventSystem : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventSystem)); } }
public class Lua_UnityEngine_EventSystems_EventTrigger : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventTrigger)); } }
public class Lua_UnityEngine_EventSystems_EventTrigger_TriggerEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventTrigger.TriggerEvent)); } }
public class Lua_UnityEngine_EventSystems_EventTrigger_Entry : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventTrigger.Entry)); } }
public class Lua_UnityEngine_EventSystems_EventTriggerType : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.EventSystems.EventTriggerType)); } }
public class Lua_UnityEngine_UI_Selectable : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Selectable)); } }
public class Lua_UnityEngine_UI_Button : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Button)); } }
public class Lua_UnityEngine_UI_Button_ButtonClickedEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Button.ButtonClickedEvent)); } }
public class Lua_UnityEngine_UI_Dropdown : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Dropdown)); } }
public class Lua_UnityEngine_UI_Dropdown_OptionData : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Dropdown.OptionData)); } }
public class Lua_UnityEngine_UI_Dropdown_OptionDataList : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Dropdown.OptionDataList)); } }
public class Lua_UnityEngine_UI_Dropdown_DropdownEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Dropdown.DropdownEvent)); } }
public class Lua_UnityEngine_UI_Graphic : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Graphic)); } }
public class Lua_UnityEngine_UI_GraphicRaycaster : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.GraphicRaycaster)); } }
public class Lua_UnityEngine_UI_GraphicRaycaster_BlockingObjects : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.GraphicRaycaster.BlockingObjects)); } }
public class Lua_UnityEngine_UI_MaskableGraphic : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.MaskableGraphic)); } }
public class Lua_UnityEngine_UI_Image : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Image)); } }
public class Lua_UnityEngine_UI_Image_Type : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Image.Type)); } }
public class Lua_UnityEngine_UI_InputField : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField)); } }
public class Lua_UnityEngine_UI_InputField_ContentType : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.ContentType)); } }
public class Lua_UnityEngine_UI_InputField_InputType : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.InputType)); } }
public class Lua_UnityEngine_UI_InputField_LineType : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.LineType)); } }
public class Lua_UnityEngine_UI_InputField_SubmitEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.SubmitEvent)); } }
public class Lua_UnityEngine_UI_InputField_OnChangeEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.InputField.OnChangeEvent)); } }
public class Lua_UnityEngine_UI_MaskableGraphic_CullStateChangedEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.MaskableGraphic.CullStateChangedEvent)); } }
public class Lua_UnityEngine_UI_ScrollRect : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ScrollRect)); } }
public class Lua_UnityEngine_UI_ScrollRect_MovementType : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ScrollRect.MovementType)); } }
public class Lua_UnityEngine_UI_ScrollRect_ScrollbarVisibility : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ScrollRect.ScrollbarVisibility)); } }
public class Lua_UnityEngine_UI_ScrollRect_ScrollRectEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent)); } }
public class Lua_UnityEngine_UI_Slider : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Slider)); } }
public class Lua_UnityEngine_UI_Slider_Direction : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Slider.Direction)); } }
public class Lua_UnityEngine_UI_Slider_SliderEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Slider.SliderEvent)); } }
public class Lua_UnityEngine_UI_Text : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Text)); } }
public class Lua_UnityEngine_UI_Toggle : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Toggle)); } }
public class Lua_UnityEngine_UI_Toggle_ToggleTransition : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Toggle.ToggleTransition)); } }
public class Lua_UnityEngine_UI_Toggle_ToggleEvent : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Toggle.ToggleEvent)); } }
public class Lua_UnityEngine_UI_ToggleGroup : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.ToggleGroup)); } }
public class Lua_UnityEngine_UI_Shadow : LuaTypeWrapper { public static void reg(IntPtr l) { reg(l, typeof(UnityEngine.UI.Shadow)); } }
