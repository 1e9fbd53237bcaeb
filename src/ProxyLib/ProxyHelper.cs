using System;
using Microsoft.Win32;

namespace ProxyLib
{
    /// <summary>
    /// Points the current user's proxy settings at the capture on 127.0.0.1:8888 and puts back
    /// what they were, at the latest when the process exits.
    /// </summary>
    public static class ProxyHelper
    {
        public const string PROXY_SERVER = "127.0.0.1:8888";
        private const string SETTINGS_KEY = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        private static object savedEnable;
        private static object savedServer;
        private static bool prepared;

        public static void Prepare()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SETTINGS_KEY))
            {
                savedEnable = key.GetValue("ProxyEnable");
                savedServer = key.GetValue("ProxyServer");
                if (!prepared)
                {
                    AppDomain.CurrentDomain.ProcessExit += (o, e) => Restore();
                }
                prepared = true;
                key.SetValue("ProxyEnable", 1, RegistryValueKind.DWord);
                key.SetValue("ProxyServer", PROXY_SERVER);
            }
        }

        /// <summary>
        /// Puts back what Prepare remembered; the proxy is off when nothing was remembered.
        /// </summary>
        public static void Restore()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SETTINGS_KEY))
            {
                key.SetValue("ProxyEnable", savedEnable ?? 0, RegistryValueKind.DWord);
                if (prepared)
                {
                    if (savedServer == null)
                    {
                        key.DeleteValue("ProxyServer", false);
                    }
                    else
                    {
                        key.SetValue("ProxyServer", savedServer);
                    }
                }
            }
        }
    }
}
