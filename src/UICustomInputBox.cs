/*
 * Connects a Unity InputField to a native text box in the "EngineDll" library. Start registers one
 * static callback, computes the field's screen rectangle in top-left-origin pixels and picks a
 * keyboard type string from the field's content type. A pointer press creates a native box with a
 * new id, adds the component to a shared static list and sets the box up with its text, rectangle,
 * font and keyboard settings. While a box is open, Update sends the rectangle again whenever the
 * object moves. Native code reports back through one string of the form id+++++cmd+++++param,
 * which is routed by id to the matching component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SLua;
/// <summary>
/// Passed as an int to InputBox_SetKeyboardReturnShow, so member order fixes the numbers sent
/// (DEFAULT 0, DONE 1, up to YAHOO 10).
/// </summary>
public enum KEYBOARD_RETURNSHOW_TYPE
{
    DEFAULT = 0,
    DONE,
    EMERGENCYCALL,
    GO,
    GOOGLE,
    JOIN,
    NEXT,
    ROUTE,
    SEARCH,
    SEND,
    YAHOO,
};
/// <summary>
/// Passed as an int (0 or 1) to InputBox_SetKeyboardReturnPressFunction.
/// </summary>
public enum KEYBOARD_ACTION_TYPE
{
    NONEORANYOTHER = 0,
    HIDESTHEKEYBOARD
};
/// <summary>
/// Needs an InputField on the same GameObject and a child named "Text" with a Text component; Start
/// and OnPointerDown throw without them.
/// </summary>
public class UICustomInputBox : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Incremented before use, so the first id handed out is 1 and -1 can mean "no box".
    /// </summary>
    private static int s_createinputboxtimes = 0;
    /// <summary>
    /// Shared by all instances; holds the components whose native box is open and is the only place
    /// callbacks look for a target.
    /// </summary>
    static ArrayList InputBoxList = new ArrayList();
    public KEYBOARD_RETURNSHOW_TYPE returnType = KEYBOARD_RETURNSHOW_TYPE.DEFAULT;
    public KEYBOARD_ACTION_TYPE returnAction = KEYBOARD_ACTION_TYPE.NONEORANYOTHER;
    /// <summary>
    /// x, y, w and h form a screen rectangle in pixels with a top-left origin, set by
    /// GetInputBoxXYWH and cut to int when sent to native code.
    /// </summary>
    private float x;
    private float y;
    private float w;
    private float h;
    private const string LUADLL = "EngineDll";

    [DllImport(LUADLL, EntryPoint = "InputBox_CreateNew")]
    private static extern void InputBox_CreateNew();

    [DllImport(LUADLL, EntryPoint = "InputBox_Init")]
    private static extern void InputBox_Init(string content,int multiLine, int x, int y, int w, int h, int alpha, int fontsize, int fontcolor, string inputboxtype);
    [DllImport(LUADLL, EntryPoint = "InputBox_SetPos")]
    private static extern void InputBox_SetPos(int x, int y, int w, int h);

    [DllImport(LUADLL, EntryPoint = "InputBox_Destroy")]
    private static extern void InputBox_Destroy();

    [DllImport(LUADLL, EntryPoint = "InputBox_SetMaxLength")]
    private static extern void InputBox_SetMaxLength(int len);

    [DllImport(LUADLL, EntryPoint = "InputBox_Show")]
    private static extern void InputBox_Show();

    [DllImport(LUADLL, EntryPoint = "InputBox_Hide")]
    private static extern void InputBox_Hide();

    [DllImport(LUADLL, EntryPoint = "InputBox_GetText")]
    private static extern string InputBox_GetText();

    [DllImport(LUADLL, EntryPoint = "InputBox_GetTextLines")]
    private static extern int InputBox_GetTextLines();

    [DllImport(LUADLL, EntryPoint = "InputBox_GetTextLineHeight")]
    private static extern int InputBox_GetTextLineHeight();

    [DllImport(LUADLL, EntryPoint = "InputBox_SetText")]
    private static extern void InputBox_SetText(string txt);

    [DllImport(LUADLL, EntryPoint = "InputBox_SetAlign")]
    private static extern void InputBox_SetAlign(string txt);

    [DllImport(LUADLL, EntryPoint = "InputBox_SetUid")]
    private static extern void InputBox_SetUid(int id);

    [DllImport(LUADLL, EntryPoint = "InputBox_SetKeyboardReturnShow")]
    private static extern void InputBox_SetKeyboardReturnShow(int type);
    [DllImport(LUADLL, EntryPoint = "InputBox_SetKeyboardReturnPressFunction")]
    private static extern void InputBox_SetKeyboardReturnPressFunction(int hideornone);

    [DllImport(LUADLL, EntryPoint = "SetInputBoxCallBackFromNativeCode")]
    private static extern void SetInputBoxCallBackFromNativeCode(CSCallback callback);


    /// <summary>
    /// -1 means no native box is attached; Update only repositions when this is set.
    /// </summary>
    private int m_id = -1;



    private bool isMultiLine;
    private int fontsize = 22;
    private Color fcolor;

    /// <summary>
    /// Kept as "default" for content types that Start does not map.
    /// </summary>
    private string keyboardtype = "default";


    private InputField.ContentType ctype;


    private string defaultTxt = string.Empty;


    /// <summary>
    /// Requires a "Canvas" object with a CanvasScaler and a child "Camera" holding a Camera; as a
    /// side effect it sets the InputField's interactable flag to false.
    /// </summary>
    private void GetInputBoxXYWH()
    {
        InputField input = this.gameObject.GetComponent<InputField>();
        RectTransform rect = input.gameObject.GetComponent<RectTransform>();
        GameObject canvas = GameObject.Find("Canvas");
        GameObject obj = canvas.transform.Find("Camera").gameObject;

        Transform parent = input.transform.parent;
        input.interactable = false;


        w = rect.rect.width;
        h = rect.rect.height;
        Vector2 pivot = rect.pivot;
        float v = canvas.GetComponent<CanvasScaler>().scaleFactor;


        // The size, scaled by the canvas factor, is treated as a point in parent space; mapping it
        // and the parent origin to the screen and subtracting gives width and height in pixels.
        Vector3 vertex = new Vector3(w * v, h * v, 0);
        vertex = parent.localToWorldMatrix.MultiplyPoint(vertex);

        Camera cr = obj.GetComponent<Camera>();

        Vector3 pos = cr.WorldToScreenPoint(input.transform.position);
        vertex = cr.WorldToScreenPoint(vertex);

        Vector3 orig = cr.WorldToScreenPoint(parent.localToWorldMatrix.MultiplyPoint(new Vector3(0 * v, 0 * v, 0)));

        vertex = vertex - orig;

        w = vertex.x;
        h = vertex.y;

        x = pos.x;
        y = pos.y;

        // Moves from the pivot to the bottom-left corner, e.g. pivot.x 0.5, pos.x 500 and w 300
        // give x 350.
        x = x - pivot.x * w;
        y = y - pivot.y * h;

        // Converts Unity's bottom-up screen y to a top-down one, e.g. Screen.height 1080, y 100
        // and h 60 give 920.
        y = Screen.height - y - h;
    }


    public void Start()
    {
        SetInputBoxCallBackFromNativeCode(CSCallbackFunction);
        GetInputBoxXYWH();
        InputField input = this.gameObject.GetComponent<InputField>();
        GameObject child = this.gameObject.transform.Find("Text").gameObject;
        Text t = child.GetComponent<Text>();
        defaultTxt = input.text;


        // Integer halving of the Unity font size, so 44 becomes 22 and 23 becomes 11.
        fontsize = t.fontSize / 2;
        fcolor = t.color;

        isMultiLine = input.multiLine;
        ctype = input.contentType;
        // Both IntegerNumber and DecimalNumber map to "NumberPad".
        if (ctype == InputField.ContentType.Alphanumeric)
        {
            keyboardtype = "ASCIICapable";
        }
        else if (ctype == InputField.ContentType.DecimalNumber)
        {
            keyboardtype = "NumberPad";
        }
        else if (ctype == InputField.ContentType.IntegerNumber)
        {
            keyboardtype = "NumberPad";
        }
        else if (ctype == InputField.ContentType.EmailAddress)
        {
            keyboardtype = "EmailAddress";
        }
        else if(ctype == InputField.ContentType.Password )
        {
            keyboardtype = "Password";
        }
        // Baseline position that Update compares against.
        m_prerecordpos = this.gameObject.transform.position;
    }
    Vector3 m_prerecordpos;

    public void Update()
    {
        try
        {
            Vector3 newpos = this.gameObject.transform.position;
            // A squared distance of 0.0001 means the object moved more than 0.01 world units.
            if ((newpos - m_prerecordpos).sqrMagnitude > 0.0001f)
            {
                m_prerecordpos = newpos;
                if (m_id != -1)
                {
                    GetInputBoxXYWH();
                    InputBox_SetPos((int)x, (int)y, (int)w, (int)h);
                }
            }
        }
        catch (System.Exception e)
        {
            // Errors are logged, not rethrown, so one failing frame does not stop later updates.
            Unity3dUtils.PlatformDebugExceptionLog(e) ;
        }
    }
 
    public void OnDestroy()
    {
        Common.Log("ondestroy");
        // Taking the component out of the list stops native callbacks from reaching it.
        InputBoxList.Remove(this);
        m_id = -1;
    }
   

    public void OnPointerDown(PointerEventData eventData)
    {
        Common.Log("1111111111111111111");
        // Each press creates a fresh native box and id; the calls run in the order CreateNew,
        // SetUid, Init, then the return-key settings.
        InputBox_CreateNew();
        s_createinputboxtimes++;
        InputBox_SetUid(s_createinputboxtimes);
        // Stores the same id given to the native side so OnReceiveCallBackFromNativeCode can match
        // callbacks.
        m_id = s_createinputboxtimes;
        Common.Log("InputBoxList.Count:::"  + InputBoxList.Count);
        InputField input = this.gameObject.GetComponent<InputField>();
        GameObject child = this.gameObject.transform.Find("Text").gameObject;
        Text t = child.GetComponent<Text>();
        defaultTxt = input.text;
        // A box still open is in the list already.
        if (!InputBoxList.Contains(this))
        {
            InputBoxList.Add(this);
        }

        // Uses the rectangle from the last GetInputBoxXYWH call, made in Start or Update; alpha is
        // fixed at 255.
        InputBox_Init(defaultTxt, isMultiLine ? 1 : 0, (int)x, (int)y, (int)w, (int)h, 255, fontsize, 0, keyboardtype);


        InputBox_SetKeyboardReturnShow((int)returnType);
        InputBox_SetKeyboardReturnPressFunction((int)returnAction);
    }


    /// <summary>
    /// "DidChange" mirrors the typed text into the InputField; "EndEditing" copies the final text
    /// and detaches the box; other commands are ignored.
    /// </summary>
    public void DoCommandFromInputBox(string cmd, string param)
    {
        Common.Log("DoCommandFromInPutBox:" + cmd + "_____" + param);
        if (cmd.CompareTo("DidChange") == 0)
        {
            InputField input = this.gameObject.GetComponent<InputField>();
            input.text = param;
        }
        else if (cmd.CompareTo("EndEditing") == 0)
        {
            InputField input = this.gameObject.GetComponent<InputField>();
            input.text = param;
            InputBoxList.Remove(this);
            m_id = -1;
        }
    }

    /// <summary>
    /// Handles commands sent with id -1; "setKeyboardSize" expects two parts split on "_", such as
    /// "320_216", and logs an error otherwise.
    /// </summary>
    public static void DoCommandFromInputBoxKeyboard(string cmd, string param)
    {
        if (cmd.CompareTo("KeyboardReturnPress") == 0)
        {

        }
        else if (cmd.CompareTo("KeyboardHiden") == 0)
        {

        }
        else if (cmd.CompareTo("setKeyboardSize") == 0)
        {
            var split = param.Split(new string[] { "_" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (split.Length != 2)
            {
                Common.LogError("setKeyboardSize param error :" + param);
                return;

            }

        }
    }

    public static void OnReceiveCallBackFromNativeCode(int id, string cmd, string param)
    {
        Common.Log("InputBoxReceive:id:" + id + "  cmd:" + cmd + " param:" + param);
        // Iterates backwards so a box that removes itself on "EndEditing" does not cause an entry
        // to be skipped; when id is -1 the keyboard handler runs once per listed box and not at
        // all if the list is empty.
        for (int i = InputBoxList.Count - 1; i >= 0; i--)
        {
            UICustomInputBox box = InputBoxList[i] as UICustomInputBox;

            if (id == -1)
            {
                DoCommandFromInputBoxKeyboard(cmd, param);
            }
            else if (box.m_id == id)
            {
                box.DoCommandFromInputBox(cmd, param);
            }

        }
    }

    public delegate void CSCallback(string str);
    /// <summary>
    /// The attribute lets native code call this static method under ahead-of-time compilation.
    /// </summary>
    [MonoPInvokeCallback(typeof(CSCallback))]
    private static void CSCallbackFunction(string str)
    {
        Common.Log("CSCallbackFunction:" + str);
        // "7+++++EndEditing+++++hi" gives id 7, cmd "EndEditing" and param "hi"; the limit of 3
        // keeps later "+++++" inside param, an empty param is dropped so it becomes string.Empty,
        // and a non-numeric id or fewer than two parts throws.
        string[] temp = str.Split(new string[] { "+++++" }, 3, StringSplitOptions.RemoveEmptyEntries);
        OnReceiveCallBackFromNativeCode(int.Parse(temp[0]), temp[1], temp.Length == 2 ? string.Empty : temp[2]);
       
    }
}
