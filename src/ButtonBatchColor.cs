/*
 * Extends a Button's press tint and disabled greying to a list of extra graphics. Start records
 * each graphic's colour. Pointer down darkens the graphics by the button's pressed colour, and
 * pointer up, pointer exit or a left mouse release seen in Update restores the recorded colours.
 * Update also watches the button's interactable flag and, when it changes, swaps the graphics
 * between their default material and a grey one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;

/// <summary>
/// Button批量改变颜色的功能
/// </summary>
public class ButtonBatchColor : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler {

    /// <summary>
    /// 点击时要改变颜色的控件
    /// </summary>
    public List<MaskableGraphic> BatchColors = new List<MaskableGraphic>();

    /// <summary>
    /// 绑定的Button
    /// </summary>
    private Button BindButton;

    /// <summary>
    /// Original colours of the non-null entries of BatchColors, in list order; RecoverColor depends
    /// on this order.
    /// </summary>
    private List<Color> SelfColor = new List<Color>();

    /// <summary>
    /// 按钮是否可以交互(按钮置灰状态)
    /// </summary>
    private bool IsInteractable = true;

    /// <summary>
    /// 按钮是否在按下状态
    /// </summary>
    private bool pressed = false;

    /// <summary>
    /// 灰色材质
    /// </summary>
    private Material gray_material;

	// Use this for initialization
	void Start () {
        BindButton = this.GetComponent<Button>();

        if(BindButton == null)
        {
            // With no Button on the object, no colours are recorded and the grey material is never
            // loaded.
            return;
        }

        foreach(var item in BatchColors)
        {
            if(item != null)
            {
                SelfColor.Add(item.color);
            }
        }

        gray_material = (Material)ResourceMgr.GetInstance().Load("UI_Gray");

        ColorBlock cb = BindButton.colors;
        // A white disabled tint leaves the button's own colour unchanged when it is disabled; the
        // greying comes from the material swap in Update.
        cb.disabledColor = Color.white;
        BindButton.colors = cb;
	}

    public void OnPointerDown(PointerEventData data)
    {
        if (!IsInteractable)
        {
            return;
        }

        pressed = true;
        
        if (BindButton.transition == Selectable.Transition.ColorTint)
        {
            foreach (var item in BatchColors)
            {
                if (item != null)
                {
                    // Each channel drops by how far the pressed colour falls below one, so a
                    // pressed r of 0.78 turns an r of 1.0 into 0.78 and an r of 0.5 into 0.28;
                    // alpha is kept.
                    item.color = new Color(item.color.r - (1 - BindButton.colors.pressedColor.r), item.color.g - (1 - BindButton.colors.pressedColor.g), item.color.b - (1 - BindButton.colors.pressedColor.b), item.color.a);
                }
            }
        }
    }
    
    public void OnPointerUp(PointerEventData data)
    {
        if (!IsInteractable)
        {
            return;
        }

        pressed = false;

        RecoverColor();
   }

    public void OnPointerExit(PointerEventData data)
    {
        if(!IsInteractable)
        {
            return;
        }

        RecoverColor();
    }

    /// <summary>
    /// 恢复颜色
    /// </summary>
    public void RecoverColor()
    {
        int index = 0;
        foreach (var item in BatchColors)
        {
            if (item != null)
            {
                item.color = SelfColor[index];
                // The index advances only on non-null entries, which mirrors how Start filled
                // SelfColor.
                index++;
            }
        }
    }	
    
	// Update is called once per frame
	void Update () {
        // Restores the colours on any left mouse release while pressed, without waiting for an
        // event-system callback.
        if (IsInteractable && pressed && Input.GetMouseButtonUp(0))
        {
            pressed = false;

            RecoverColor();
        }

        try
        {
            // 检测按钮置灰
            if (IsInteractable != BindButton.interactable)
            {
                IsInteractable = BindButton.interactable;

                if (IsInteractable)
                {
                    foreach (var item in BatchColors)
                    {
                        if (item != null)
                        {
                            item.material = item.defaultMaterial;
                        }
                    }
                }
                else
                {
                    foreach (var item in BatchColors)
                    {
                        if (item != null)
                        {
                            item.material = gray_material;
                        }
                    }
                }
            }
        }
        catch(Exception e)
        {
            Unity3dUtils.PlatformDebugExceptionLog(e);
        }
	}
}
