using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// 只能挂载在场景中的背景图组件上
/// </summary>
public class CSInputHandler : MonoBehaviour
    , IPointerDownHandler
    , IPointerUpHandler
{

    public static CSInputHandler Instance = null;

    [NonSerialized]
    public static Pos2 mousePos;

    [NonSerialized]
    public static Pos2 serverPos;

    [NonSerialized]
    public static int charId;

    [NonSerialized]
    public static float radius;

    [NonSerialized]
    public static int allianceId;

    private void Awake()
    {
        // The last background to wake owns Instance, and Instance is null while none is loaded.
        Instance = this;
    }

    private void OnDestroy()
    {
        // Only Instance is reset, and only while it is this one; the static values keep their last
        // contents into the next scene.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        CSInputMgr.IsBgActived = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        CSInputMgr.IsBgActived = true;
    }

}
