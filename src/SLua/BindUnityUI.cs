/*
 * Supplies a second list of registration callbacks, this one for UnityEngine.EventSystems and
 * UnityEngine.UI types and their nested enums, event classes and data classes. GetBindList returns
 * each binding class's static reg as an Action<IntPtr> to be called with a Lua state pointer. The
 * LuaBinder attribute here carries 1, where the core Unity binder carries 0.
 */
using System;
using UnityEngine; 

namespace SLua
{
    [LuaBinder(1)]
    public class BindUnityUI
    {
        /// <summary>
        /// Allocates a new array per call; nothing is cached between calls.
        /// </summary>
        public static Action<IntPtr>[] GetBindList()
        {
            // Base classes come first: UIBehaviour before EventSystem, Selectable before Button,
            // Dropdown, InputField, Slider and Toggle, and Graphic before MaskableGraphic, Image
            // and Text. Most nested types follow right after their outer type, such as
            // Button_ButtonClickedEvent after Button. MaskableGraphic_CullStateChangedEvent is an
            // exception, as it sits after the InputField types.
            Action<IntPtr>[] list= 
            { 
                Lua_UnityEngine_EventSystems_UIBehaviour.reg,
                Lua_UnityEngine_EventSystems_EventSystem.reg,
                Lua_UnityEngine_EventSystems_EventTrigger.reg,
                Lua_UnityEngine_EventSystems_EventTrigger_TriggerEvent.reg,
                Lua_UnityEngine_EventSystems_EventTrigger_Entry.reg,
                Lua_UnityEngine_EventSystems_EventTriggerType.reg,
                Lua_UnityEngine_UI_Selectable.reg,
                Lua_UnityEngine_UI_Button.reg,
                Lua_UnityEngine_UI_Button_ButtonClickedEvent.reg,
                Lua_UnityEngine_UI_Dropdown.reg,
                Lua_UnityEngine_UI_Dropdown_OptionData.reg,
                Lua_UnityEngine_UI_Dropdown_OptionDataList.reg,
                Lua_UnityEngine_UI_Dropdown_DropdownEvent.reg,
                Lua_UnityEngine_UI_Graphic.reg,
                Lua_UnityEngine_UI_GraphicRaycaster.reg,
                Lua_UnityEngine_UI_GraphicRaycaster_BlockingObjects.reg,
                Lua_UnityEngine_UI_MaskableGraphic.reg,
                Lua_UnityEngine_UI_Image.reg,
                Lua_UnityEngine_UI_Image_Type.reg,
                Lua_UnityEngine_UI_InputField.reg,
                Lua_UnityEngine_UI_InputField_ContentType.reg,
                Lua_UnityEngine_UI_InputField_InputType.reg,
                Lua_UnityEngine_UI_InputField_LineType.reg,
                Lua_UnityEngine_UI_InputField_SubmitEvent.reg,
                Lua_UnityEngine_UI_InputField_OnChangeEvent.reg,
                Lua_UnityEngine_UI_MaskableGraphic_CullStateChangedEvent.reg,
                Lua_UnityEngine_UI_ScrollRect.reg,
                Lua_UnityEngine_UI_ScrollRect_MovementType.reg,
                Lua_UnityEngine_UI_ScrollRect_ScrollbarVisibility.reg,
                Lua_UnityEngine_UI_ScrollRect_ScrollRectEvent.reg,
                Lua_UnityEngine_UI_Slider.reg,
                Lua_UnityEngine_UI_Slider_Direction.reg,
                Lua_UnityEngine_UI_Slider_SliderEvent.reg,
                Lua_UnityEngine_UI_Text.reg,
                Lua_UnityEngine_UI_Toggle.reg,
                Lua_UnityEngine_UI_Toggle_ToggleTransition.reg,
                Lua_UnityEngine_UI_Toggle_ToggleEvent.reg,
                Lua_UnityEngine_UI_ToggleGroup.reg,
                Lua_UnityEngine_UI_Shadow.reg,
            };
            return list;
        }
    }
}
