using System;
using System.Runtime.InteropServices;
using System.Text.Json;
using com.bririvan.engine;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DevicesTests : GameTest
    {
        [DllImport("EngineDll")] static extern void InputBox_UserType(string text, int pressReturn);
        [DllImport("EngineDll")] static extern string InputBox_UserView();

        static readonly FenvebexChatHelper chat = FenvebexChatHelper.GetInstance();

        public DevicesTests()
        {
            Common.Clear();
            chat.ExitFromRestartState();
            UnityNotificationManager.notifications.Clear();
        }

        // A field of 200 x 80 UI units under a canvas whose orthographic camera maps one unit to one pixel (1280 x 720).
        static InputField Field(string text, InputField.ContentType type = InputField.ContentType.Standard)
        {
            var canvas = GameObject.Find("Canvas");
            if (canvas == null)
            {
                canvas = new GameObject("Canvas");
                canvas.AddComponent<CanvasScaler>();
                var cam = new GameObject("Camera").AddComponent<Camera>();
                cam.transform.SetParent(canvas.transform, false);
                cam.transform.position = new Vector3(0, 0, -10);
                cam.orthographic = true;
                cam.orthographicSize = 360;
            }
            var field = new GameObject("field");
            field.transform.SetParent(canvas.transform, false);
            var input = field.AddComponent<InputField>();
            ((RectTransform)field.transform).sizeDelta = new Vector2(200, 80);
            input.text = text;
            input.contentType = type;
            new GameObject("Text").AddComponent<Text>().transform.SetParent(field.transform, false);
            field.AddComponent<UICustomInputBox>();
            return input;
        }

        static void Press(InputField f) => f.GetComponent<UICustomInputBox>().OnPointerDown(new PointerEventData(null));

        [Fact]
        public void InputBoxOpensOverTheFieldTakesTypingFollowsTheFieldAndEndsOnReturn()
        {
            var input = Field("hi", InputField.ContentType.EmailAddress);
            Engine.Step(0.1f);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Press(input);
            Assert.EndsWith(" 540 320 200 80 EmailAddress|hi", InputBox_UserView());
            InputBox_UserType(" there", 0);
            Assert.Equal("hi there", input.text);
            input.transform.position += new Vector3(100, 50, 0);
            Engine.Step(0.1f);
            Assert.EndsWith(" 640 270 200 80 EmailAddress|hi there", InputBox_UserView());
            InputBox_UserType("!", 1);
            Assert.Equal("hi there!", input.text);
            Assert.Equal("", InputBox_UserView());
        }

        [Fact]
        public void InputBoxKeyboardFollowsTheContentTypeAndCallbacksReachOnlyTheirOwnField()
        {
            var types = new[] { InputField.ContentType.Standard, InputField.ContentType.Alphanumeric, InputField.ContentType.IntegerNumber,
                InputField.ContentType.DecimalNumber, InputField.ContentType.Password, InputField.ContentType.Name };
            var fields = Array.ConvertAll(types, t => Field("", t));
            Engine.Step(0.1f);
            var keyboards = Array.ConvertAll(fields, f => { Press(f); return InputBox_UserView().Split(' ', '|')[5]; });
            Assert.Equal(new[] { "default", "ASCIICapable", "NumberPad", "NumberPad", "Password", "default" }, keyboards);
            // The last box is open: "+++++" in the text stays in the param; an empty text ends editing with "".
            InputBox_UserType("a+++++b", 0);
            Assert.Equal(new[] { "", "a+++++b" }, new[] { fields[4].text, fields[5].text });
            Press(fields[0]);
            fields[0].text = "stale";
            InputBox_UserType("", 1);
            Assert.Equal("", fields[0].text);
        }

        string Deliver(int frames)
        {
            for (int i = 0; i < frames; i++) chat.Update();
            return (string)Run("local s = table.concat(got, ' ') got = {} return s");
        }

        void ChatLua()
        {
            Lua(Lua_FenvebexChatHelper.reg);
            Run(@"got = {}
                  FenvebexChatSDKHandler = { Callback = function(t, j) if j == 'boom' then error(j) end got[#got + 1] = t .. ':' .. j end }
                  chat = FenvebexChatHelper.GetInstance()");
        }

        [Fact]
        public void ChatCallbacksReachLuaOnePerFrame()
        {
            ChatLua();
            Run(@"chat:Init('env', 'en', 'dev', 'ch')
                  chat:SetUserInfo(42, 'session', '7')
                  chat:StartFenvebexChatUI(1, '{}')
                  chat:ExecuteAction(1, '{""v"":1}', '', 0)
                  chat:ExecuteAction(3, '{""v"":2}', '', 0)
                  chat:GetChatMessageList(5, 9, 1, 1, 10, 0, 0)
                  chat:CloseFenvebexChatUI()");
            Assert.Equal(@"5:{""ui_type"":1,""uid"":42,""server_id"":""7"",""locale"":""en""}", Deliver(1));
            Assert.Equal(@"11:{""v"":1} 11:{""v"":2} 10001:{""callback_id"":5,""target_id"":9,""chat_type"":1,""start_index"":2,""list"":[{""v"":2}]} 4:{""ui_type"":1}", Deliver(5));
            Assert.Equal(362.0, Run("return chat:GetVersionCode()"));
        }

        [Fact]
        public void ChatShareAndUserInfoCloseTheUiRestartDropsCallbacksAndTheNewestAreKept()
        {
            ChatLua();
            Run("chat:StartFenvebexChatUI(2, '') chat:ExecuteShareMessage('s') chat:StartFenvebexChatUI(9, 'u')");
            Assert.Equal(@"5 9:s 4 5 10:u 4", System.Text.RegularExpressions.Regex.Replace(Deliver(6), ":{[^}]*}", ""));
            chat.EnterRestartState();
            Run("chat:ExecuteShareMessage('during')");
            Assert.Equal("", Deliver(1));
            chat.ExitFromRestartState();
            Run("chat:ExecuteShareMessage('a') chat:ExecuteShareMessage('boom') chat:ExecuteShareMessage('c')");
            chat.RemoveExistsMsg(2);
            Assert.Equal("9:c", Deliver(3));
        }

        [Fact]
        public void SdkSettingsDeviceFactsAndMessagesReachLuaOnUpdate()
        {
            Lua(Lua_LLHSDKUtils.reg);
            var r = (LuaTable)Run(@"msgs = {}
                function OnSDKMessage(js) msgs[#msgs + 1] = js end
                LLHSDKUtils.SetQUARORIOAppID('app') LLHSDKUtils.SetQUARORIOGameID('game')
                LLHSDKUtils.SetQUARORIOAdjustToken('adj') LLHSDKUtils.SetVersionName('1.2.3')
                LLHSDKUtils.Init() LLHSDKUtils.Login() LLHSDKUtils.Pay('gem', 'x', 1)
                local before = #msgs
                LLHSDKUtils.Update()
                return {LLHSDKUtils.getAppID(), LLHSDKUtils.getGameID(), LLHSDKUtils.getAdjustToken(), LLHSDKUtils.GetAppVersion(),
                    LLHSDKUtils.GetPackageName(), LLHSDKUtils.GetIdfa(), LLHSDKUtils.GetAndroidId(), LLHSDKUtils.GetOSType(),
                    LLHSDKUtils.GetOSVersion(), LLHSDKUtils.GetDeviceModel(), LLHSDKUtils.GetChannelId(), before, msgs[1], msgs[2], msgs[3]}");
            Assert.Equal(new object[] { "app", "game", "adj", "1.2.3", Application.identifier }, new[] { r[1], r[2], r[3], r[4], r[5] });
            for (int i = 6; i <= 11; i++) Assert.False(string.IsNullOrEmpty((string)r[i]) || ((string)r[i]).StartsWith("TODO"));
            Assert.Equal(0.0, r[12]);
            var login = JsonDocument.Parse((string)r[13]).RootElement;
            var pay = JsonDocument.Parse((string)r[14]).RootElement;
            Assert.Equal(("Login", 0), (login.GetProperty("cmd").GetString(), login.GetProperty("code").GetInt32()));
            Assert.Equal(("Pay", false), (pay.GetProperty("cmd").GetString(), pay.GetProperty("paid").GetBoolean()));
            Assert.Null(r[15]);
        }

        [Fact]
        public void NotificationsAreQueuedAndScheduledInWholeSecondsWhenTheAppHides()
        {
            Lua(Lua_LocalPushNotification.reg);
            Run(@"LocalPushNotification.ClearWhileReconnect()
                  LocalPushNotification.addLocalNotification('t', 'a', 90, false)
                  LocalPushNotification.addLocalNotification('t', 'b', 60, false)
                  LocalPushNotification.addLocalNotification('t', 'soon', 1, false)
                  LocalPushNotification.addLocalNotification('t', 'past', -5, false)
                  LocalPushNotification.addLocalNotification('t', 'a', 120, true)
                  LocalPushNotification.addLocalNotification('t', 'daily', -5, true)
                  LocalPushNotification.callHide()
                  LocalPushNotification.callHide()");
            var n = UnityNotificationManager.notifications;
            Assert.Equal(new[] { "a", "b", "daily" }, n.ConvertAll(x => x.message));
            Assert.All(n, x => Assert.Equal(0, x.delayMs % 1000));
            Assert.InRange(n[0].delayMs, 119000, 120000);
            Assert.InRange(n[1].delayMs, 59000, 60000);
            Assert.InRange(n[2].delayMs, 86394000, 86395000);
        }

        [Fact]
        public void NotificationsAreCappedClearedWhenShowingAndForgottenOnReconnect()
        {
            Lua(Lua_LocalPushNotification.reg);
            UnityNotificationManager.SetNotification(7, 0, "t", "shown", "", 1, 1, 1, "", "", 0, "");
            Run(@"LocalPushNotification.ClearWhileReconnect()
                  for i = 1, 51 do LocalPushNotification.addLocalNotification('t', 'm' .. i, 60, false) end
                  LocalPushNotification.callHide()
                  LocalPushNotification.ClearNotifications()");
            var n = UnityNotificationManager.notifications;
            Assert.Equal(50, n.Count);
            Assert.Equal("m50", n[49].message);
            Run("LocalPushNotification.ClearWhileReconnect() LocalPushNotification.callHide()");
            Assert.Equal(50, n.Count);
        }
    }
}
