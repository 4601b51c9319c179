/*
 * Supplies the registration callbacks that expose a set of core UnityEngine types to Lua.
 * GetBindList wraps each binding class's static reg method as an Action<IntPtr>, and the receiver
 * of the array calls each entry with a Lua state pointer. The value given to the LuaBinder
 * attribute is 0 here and 1 in the UI binder.
 */
using System;
using UnityEngine; 

namespace SLua
{
    [LuaBinder(0)]
    public class BindUnity
    {
        /// <summary>
        /// Builds a new array on each call, so a caller that edits the returned array does not
        /// change what later calls get. Each element is a method group converted to
        /// Action&lt;IntPtr&gt;, and the array keeps the written order.
        /// </summary>
        public static Action<IntPtr>[] GetBindList()
        {
            // Base types are listed ahead of types derived from them: Object, Component,
            // Behaviour, then Camera; Renderer before TrailRenderer, LineRenderer and
            // MeshRenderer; Transform before RectTransform; UnityEventBase before UnityEvent. New
            // entries fit this pattern when placed after their base type's entry.
            Action<IntPtr>[] list= 
            { 
                Lua_UnityEngine_Application.reg,
                Lua_UnityEngine_Object.reg,
                Lua_UnityEngine_Component.reg,
                Lua_UnityEngine_Behaviour.reg,
                Lua_UnityEngine_Camera.reg,
                Lua_UnityEngine_GameObject.reg,
                Lua_UnityEngine_Renderer.reg,
                Lua_UnityEngine_TrailRenderer.reg,
                Lua_UnityEngine_LineRenderer.reg,
                Lua_UnityEngine_Screen.reg,
                Lua_UnityEngine_MeshRenderer.reg,
                Lua_UnityEngine_Input.reg,
                Lua_UnityEngine_Vector3.reg,
                Lua_UnityEngine_Quaternion.reg,
                Lua_UnityEngine_Mathf.reg,
                Lua_UnityEngine_Random.reg,
                Lua_UnityEngine_Random_State.reg,
                Lua_UnityEngine_Shader.reg,
                Lua_UnityEngine_Material.reg,
                Lua_UnityEngine_Sprite.reg,
                Lua_UnityEngine_SpriteRenderer.reg,
                Lua_UnityEngine_Sprites_DataUtility.reg,
                Lua_UnityEngine_Time.reg,
                Lua_UnityEngine_Transform.reg,
                Lua_UnityEngine_RectTransform.reg,
                Lua_UnityEngine_Collider.reg,
                Lua_UnityEngine_AudioSource.reg,
                Lua_UnityEngine_AudioClip.reg,
                Lua_UnityEngine_AudioListener.reg,
                Lua_UnityEngine_AnimationClip.reg,
                Lua_UnityEngine_Animation.reg,
                Lua_UnityEngine_AnimationState.reg,
                Lua_UnityEngine_RectTransformUtility.reg,
                Lua_UnityEngine_Canvas.reg,
                Lua_UnityEngine_CanvasGroup.reg,
                Lua_UnityEngine_CanvasRenderer.reg,
                Lua_UnityEngine_Event.reg,
                Lua_UnityEngine_SendMessageOptions.reg,
                Lua_UnityEngine_Color.reg,
                Lua_UnityEngine_Color32.reg,
                Lua_UnityEngine_RenderingPath.reg,
                Lua_UnityEngine_DepthTextureMode.reg,
                Lua_UnityEngine_Plane.reg,
                Lua_UnityEngine_Ray.reg,
                Lua_UnityEngine_Events_UnityEventBase.reg,
                Lua_UnityEngine_Events_UnityEvent.reg,
                Lua_UnityEngine_Vector2.reg,
                Lua_UnityEngine_Vector4.reg,
            };
            return list;
        }
    }
}
