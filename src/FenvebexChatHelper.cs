/*
 * Wraps a native chat library's C API for Lua scripts (the class is exported through SLua), mostly
 * as thin pass-through methods. Init starts the native side and then registers cbImpl as its
 * callback. Each native callback is queued under QueueObject as a type and JSON pair, and each
 * Update call takes one entry and passes it to the Lua function FenvebexChatSDKHandler.Callback.
 * The static queue, its lock, the restart flag and the stored delegate are shared by every caller.
 * EnterRestartState and ExitFromRestartState both empty the queue, and delivery is paused between
 * them.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using UnityEngine;
using SLua;

[CustomLuaClass]
public class FenvebexChatHelper
{
    #region FenvebexIM-C-API

    /// <summary>
    /// Each extern below binds by name to the same native library, and the public methods further
    /// down forward their arguments to these unchanged.
    /// </summary>
    [DllImport("lilithchat")]
    private static extern void LLCSetCallback(LLCCallback callback);

    [DllImport("lilithchat")]
    private static extern void LLCInit(string server_env_id, string locale, string device_id, string channel_id);

    [DllImport("lilithchat")]
    private static extern void LLCSetUserInfo(long uid, string session_id, string cur_server_id);

    [DllImport("lilithchat")]
    private static extern void LLCStartFenvebexChatUI(uint type, string json);

    [DllImport("lilithchat")]
    private static extern void LLCCloseFenvebexChatUI();

    [DllImport("lilithchat")]
    private static extern void LLCExecuteAction(uint type, string json, string extra_data, int len);

    [DllImport("lilithchat")]
    private static extern int LLCGetVersionCode();

    [DllImport("lilithchat")]
    private static extern int LLCStop();

    [DllImport("lilithchat")]
    private static extern int LLCResume();

    [DllImport("lilithchat")]
    private static extern int LLCSetIsShowTranslation(bool is_show);

    [DllImport("lilithchat")]
    private static extern int LLCSetIMViewVersion(string view_version);

    [DllImport("lilithchat")]
    private static extern void LLCGetChatMessageList(long callback_id, long target_id, int chat_type,
                                                     long start_index, int page_size,
                                                     int owner_type, int content_type);

    [DllImport("lilithchat")]
    private static extern void LLCExecuteShareMessage(string json);

    [DllImport("lilithchat")]
    private static extern int LLCAddChatSelectCommand(string json);

    [DllImport("lilithchat")]
    private static extern int LLCSetLanguage(string lang);

    /// <summary>
    /// Signature the native side uses to call back into managed code; cbImpl matches it and returns
    /// 0 for every type.
    /// </summary>
    public delegate int LLCCallback(IntPtr ctx, uint type, string json);

    #endregion

    readonly string FENVEBEX_CHAT_SDK_VER_ANDROID = "3.6.2";
    readonly string FENVEBEX_CHAT_SDK_VER_IOS = "3.6.2";

    public enum FenvebexChatUIOrientation
    {
        kFenvebexChatUIOrientationPortrait = 1,
        kFenvebexChatUIOrientationPortraitUpsideDown = 2,
        kFenvebexChatUIOrientationLandscapeLeft = 3,
        kFenvebexChatUIOrientationLandscapeRight = 4,
        kFenvebexChatUIOrientationLandscape = 5,
        kFenvebexChatUIOrientationAll = 6
    };

    /// <summary>
    /// Passed as the uint type of StartFenvebexChatUI, so the numbers themselves matter, not the
    /// names.
    /// </summary>
    public enum FenvebexChatUIType
    {
        kFenvebexChatUITypeGroupChat = 1,
        kFenvebexChatUITypeFriendChat = 2,
        kFenvebexChatUITypePublicAccountChat = 3,
        kFenvebexChatUITypeRoomChat = 4,
        kFenvebexChatUITypeConversationList = 5,
        kFenvebexChatUITypeAddContact = 6,
        kFenvebexChatUITypeNewFriendReq = 7,
        kFenvebexChatUITypeCustomGroupChat = 8,
        kFenvebexChatUITypeProfile = 9
    };

    /// <summary>
    /// cbImpl compares the arriving type against these values, and Update passes the same numbers
    /// on to Lua as CbType.
    /// </summary>
    public enum FenvebexChatCallbackDataType
    {
        kFenvebexChatCallbackDataTypeNewMessage = 1,
        kFenvebexChatCallbackDataTypeUnreadCount = 2,
        kFenvebexChatCallbackDataTypeRequestOpeningCustomerService = 3,
        kFenvebexChatCallbackDataTypeUIQuit = 4,
        kFenvebexChatCallbackDataTypeUIEnter = 5,
        kFenvebexChatCallbackDataTypePlayBattleVideo = 6,
        kFenvebexChatCallbackDataTypeChatCommand = 7,
        kFenvebexChatCallbackDataTypeLocation = 8,
        kFenvebexChatCallbackDataTypeShareMessage = 9,
        kFenvebexChatCallbackDataTypeUserGameInfo = 10,
        kFenvebexChatCallbackDataSendNewMessage = 11,

        kFenvebexChatCallbackDataTypeGetChatMessageList = 10001
    };

    /// <summary>
    /// Values meant for the uint type parameter of ExecuteAction.
    /// </summary>
    public enum FenvebexChatActionType
    {
        kFenvebexChatActionTypeSendBattleVideo = 1,
        kFenvebexChatActionTypeShareLocation = 2,
        kFenvebexChatActionTypeMentionAllMembers = 3
    };

    /// <summary>
    /// Created once when the class initialises, and GetInstance always returns this object; nothing
    /// here reassigns it.
    /// </summary>
    private static FenvebexChatHelper s_instance = new FenvebexChatHelper();
    private static readonly object SynObject = new object();

    // keeps the delegate handed to native code alive
    private static LLCCallback s_callback;

    public static FenvebexChatHelper GetInstance()
    {
        return s_instance;
    }

    private static readonly object QueueObject = new object();
    /// <summary>
    /// Filled by cbImpl and drained by Update, ClearExistsMsg and RemoveExistsMsg; every Enqueue,
    /// Dequeue and Clear happens inside a lock on QueueObject.
    /// </summary>
    private static Queue<CallbackObj> s_cbDataQueue = new Queue<CallbackObj>();

    public void SetCallback(LLCCallback cb)
    {
        LLCSetCallback(cb);
    }

    public void Init(string server_env_id, string locale, string device_id, string channel_id)
    {
        DeviceHelper.Log(DeviceHelper.LogType.Error, "server_env_id ------------------------> " + server_env_id);
        DeviceHelper.Log(DeviceHelper.LogType.Error, "locale ------------------------> " + locale);
        // Native initialisation runs before the callback is created and registered.
        LLCInit(server_env_id, locale, device_id, channel_id);
        // cbImpl is an instance method, so this delegate also holds a reference to this helper
        // object.
        var cb = new LLCCallback(cbImpl);
        // Storing the delegate in a static field keeps the garbage collector from collecting it
        // while native code still holds its function pointer.
        s_callback = cb;
        SetCallback(cb);
    }

    public void SetUserInfo(long uid, string session_id, string cur_server_id)
    {
        LLCSetUserInfo(uid, session_id, cur_server_id);
    }

    public void StartFenvebexChatUI(uint type, string json)
    {
        LLCStartFenvebexChatUI(type, json);
    }

    public void CloseFenvebexChatUI()
    {
        LLCCloseFenvebexChatUI();
    }

    /// <summary>
    /// The type parameter takes FenvebexChatActionType values cast to uint.
    /// </summary>
    public void ExecuteAction(uint type, string json, string extra_data, int len)
    {
        LLCExecuteAction(type, json, extra_data, len);
    }

    public int GetVersionCode()
    {
        return LLCGetVersionCode();
    }

    //关闭本地铃铛推送
    public void Stop()
    {
        LLCStop();
    }

    //打开本地铃铛推送
    public void Resume()
    {
        LLCResume();
    }

    /**
     * 设置im默认是否展示翻译
     */
    public void SetIsShowTranslation(bool isShow)
    {
        LLCSetIsShowTranslation(isShow);
    }

    /**
    * 设置im默认界面类型|
    * IMVIEW_DEFAULE 默认无操作按钮
    * IMVIEW_PROVERSION 定制版本（目前为：偏好设置、语言设置）
    */
    public void SetIMViewVersion(string viewVersion)
    {
        LLCSetIMViewVersion(viewVersion);
    }

    /***
    * 获取聊天消息列表
    * 
    * callback_id: 自定义调用ID, 返回时一起返回
    * target_id: 聊天对象ID, 用户ID或者群ID
    * chat_type: 聊天类型,请参考LilithChatMsg.EFenvebexChatType
    * start_index: 开始的消息id, 使用返回的 start_index 可获取下一批数据
    * page_size: 每页数量
    * owner_type: 发送者类型
    * content_type: 内容类型
    */
    public void GetChatMessageList(long callback_id, long target_id, int chat_type, long start_index, int page_size, int owner_type, int content_type)
    {
        LLCGetChatMessageList(callback_id, target_id, chat_type, start_index, page_size, owner_type, content_type);
    }

    /***
    * 执行分享消息
    */
    public void ExecuteShareMessage(string json)
    {
        LLCExecuteShareMessage(json);
    }

    /***
    * 添加聊天界面输入框右侧，键盘外部按钮组
    * 600 304 添加按钮尺寸默认大小的长宽
    * 以下均为Android分辨率单位的数值
    * id: 按钮的唯一标识, 使用id来判定用户点击事件
    * type: 按钮类型,1 图片 2 文字
    * orderNumber: 排列在第几个位置，按照从左往右依次显示可见位置1到US_INT_MAX
    * size: 按钮尺寸长宽 <600,304> 默认第一个600表示长度， 第二个304表示宽度, 200表示200x200, 200,300表示200x300
    * iconName: 类型为图片时显示的图片 如果添加图片需要使用者自定义拷贝
    * txtLanguageKey：类型为文字时显示的文本内容，使用language上的key
    * txtSize：类型为文字时按钮内文字大小 默认是38
    * txtColor：类型为文字时的字体颜色 使用#RGB 或者 #RRGGBB
    * @param json mixed
    * array map
    *   + id: int, 按钮的唯一标识, 使用id来判定用户点击事件
    *   + type: int, 按钮类型, 1 图片 2 文字
    *   + orderNumber: int, 排列在第几个位置, 按照从左往右依次显示可见位置1到US_INT_MAX
    *   + size: int, 按钮尺寸长宽, <600, 304> 默认第一个600表示长度, 第二个304表示宽度, 200表示200x200, 200, 300表示200x300
    *   + iconName: string, 类型为图片时显示的图片, 如果添加图片需要使用者自定义拷贝
    *   + selectedIconName: string, 类型为图片时显示的图片, 如果添加图片需要使用者自定义拷贝
    *   + txtLanguageKey: string, 类型为文字时显示的文本内容, 使用language上的key
    *   + txtSize: int, 类型为文字时按钮内文字大小, 默认是38
    *   + txtColor: string, 类型为文字时的字体颜色, 使用#RGB或者#RRGGBB
    */
    public void AddChatSelectCommand(string json)
    {
        LLCAddChatSelectCommand(json);
    }

    /***
    * 当前使用的语言环境 language_DE_0.json | language_ENG_0.json
    */
    public void SetLanguage(string lang)
    {
        // Logs every call, whatever the platform.
        Debug.Log("Call SetLanguage on win32 " + lang);
        LLCSetLanguage(lang);
    }

    //processing callback from csharp extern function
    [DoNotToLua]
    public int cbImpl(IntPtr ctx, uint type, string json)
    {
        // Holding the lock makes the enqueue and the optional close one step relative to Update
        // and the clearing methods, which take the same lock.
        lock (QueueObject)
        {
            CallbackObj tempCbData = new CallbackObj();
            tempCbData.CbType = type;
            tempCbData.CbJsonData = json;

            s_cbDataQueue.Enqueue(tempCbData);

            // The chat UI closes as soon as either arrives, a frame or more before the script
            // handler sees it.
            if (type == (uint)FenvebexChatCallbackDataType.kFenvebexChatCallbackDataTypeShareMessage || type == (uint)FenvebexChatCallbackDataType.kFenvebexChatCallbackDataTypeUserGameInfo)
            {
                // Called while QueueObject is still held, so the native close runs inside the
                // lock.
                CloseFenvebexChatUI();
            }
        }
        // Returns 0 for every callback type, including ones not listed in the enum.
        return 0;
    }

    [DoNotToLua]
    public void Update()
    {
        // Only one queued entry is handled per call, so five pending callbacks need five Update
        // calls.
        if (s_cbDataQueue.Count <= 0)
        {
            return;
        }
        // While restarting, entries stay in the queue rather than being delivered;
        // ExitFromRestartState then clears them.
        if (s_inRestartProgress)
        {
            return;
        }
        // If the handler throws, the exception is logged and the dequeued entry is not retried.
        try
        {
            //get a message from queue
            CallbackObj tempData = null;
            lock (QueueObject)
            {
                // Only the dequeue is locked, and the Lua call below runs outside the lock so that
                // native callbacks can keep enqueuing meanwhile.
                tempData = s_cbDataQueue.Dequeue();
            }

            // The Lua function is looked up again on every delivery; if it is null, the dequeued
            // entry is dropped without any log.
            LuaFunction func = Common.GetLuaFunction("FenvebexChatSDKHandler.Callback");
            if (func != null)
            {
                func.call(tempData.CbType, tempData.CbJsonData);
            }
        }
        catch (Exception e)
        {
            DeviceHelper.Log(DeviceHelper.LogType.Error, e.ToString());
        }
    }

    /// <summary>
    /// 清除当前排队消息
    /// </summary>
    [DoNotToLua]
    public void ClearExistsMsg()
    {
        lock (QueueObject)
        {
            // Drops every pending callback, including ones not yet delivered to Lua.
            s_cbDataQueue.Clear();
        }
    }

    [DoNotToLua]
    public void RemoveExistsMsg(int keepCount = 10)
    {
        lock (QueueObject)
        {
            // Keeps only the newest keepCount entries; for example, with 25 queued and keepCount
            // 10, the loop dequeues the 15 oldest. With keepCount 0, every entry is removed.
            if (s_cbDataQueue.Count > keepCount)
            {
                // 移除队列前面的数据
                for (int i = s_cbDataQueue.Count - keepCount; i > 0; i--)
                {
                    s_cbDataQueue.Dequeue();
                }
            }
        }
    }

    /// <summary>
    /// Checked by Update before each delivery and changed only by EnterRestartState and
    /// ExitFromRestartState.
    /// </summary>
    private static bool s_inRestartProgress = false;

    /// <summary>
    /// 进入重新连接状态
    /// </summary>
    [DoNotToLua]
    public void EnterRestartState()
    {
        // The flag is set before clearing, so any entry that arrives afterwards waits in the queue
        // instead of reaching Lua.
        s_inRestartProgress = true;
        ClearExistsMsg();
    }

    /// <summary>
    /// 退出重新连接状态
    /// </summary>
    [DoNotToLua]
    public void ExitFromRestartState()
    {
        // Clearing again on exit discards whatever the native side queued during the restart, so
        // delivery resumes only with callbacks that arrive after this point.
        s_inRestartProgress = false;
        ClearExistsMsg();
    }
}
