// Stand-in for the publisher SDK (QUARORIO.SDK.LLHSDK): device facts from this machine, sign-in and billing answered as JSON.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace QUARORIO.SDK
{
    /// <summary>
    /// There is no store here: every payment answers unpaid and no product is on sale. Sign-in gives the
    /// one guest account of this machine.
    /// </summary>
    public static class LLHSDK
    {
        static Action<string> s_message;

        // A stable id of this machine, different for each use.
        static string MachineId(string use) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + use))).ToLowerInvariant();

        static void Answer(object message) => s_message?.Invoke(JsonSerializer.Serialize(message));

        static void SignIn(string cmd) => Answer(new { cmd, code = 0, uid = MachineId("uid").Substring(0, 16), token = MachineId("token") });

        public static string QUARORIOGetPackageName() => Application.identifier;
        public static string QUARORIOGetIdfa() => new Guid(MachineId("idfa")).ToString();
        public static string QUARORIOGetAndroidId() => MachineId("android").Substring(0, 16);
        public static string QUARORIOGetOSType() => RuntimeInformation.OSDescription.Split(' ')[0];
        public static string QUARORIOGetOSVersion() => Environment.OSVersion.Version.ToString();
        public static string QUARORIOGetDeviceModel() => Environment.MachineName + " " + RuntimeInformation.OSArchitecture;
        public static string QUARORIOGetChannelId() => "local";

        public static void QUARORIOInit(Action<string> message) => s_message = message;
        public static void QUARORIOQueryCurrentUser() => SignIn("QueryCurrentUser");
        public static void QUARORIOLogin() => SignIn("Login");
        public static void QUARORIOSwitchOrBind() => SignIn("SwitchOrBind");
        public static void QUARORIOSwitch() => SignIn("Switch");
        public static void QUARORIOPay(string productId, string ext, int type) => Answer(new { cmd = "Pay", code = -1, paid = false, productId, ext, type });
        public static void QUARORIOQuerySkus(string[] productIds) => Answer(new { cmd = "QuerySkus", code = -1, skus = new string[0] });
        public static void QUARORIOEventLog(string key, string param1, string param2, string param3) => Debug.Log("LLHSDK event " + key + " " + param1 + " " + param2 + " " + param3);
        public static void QUARORIOCustomerServerConversation(string info, string[] tags) => Debug.Log("LLHSDK customer service " + info);
        public static void QUARORIOCustomerServerFAQ(string info, string[] tags) => Debug.Log("LLHSDK FAQ " + info);
        public static void QUARORIOTermsOfService() => Debug.Log("LLHSDK terms of service");
        public static void QUARORIOWebView(string url) => Debug.Log("LLHSDK web view " + url);
    }
}
