/*
 * Static helpers that send one HTTP request and store the request and response on a
 * caller-supplied HttpContext. Execute and ExecuteWithCookie each build a new request, write a
 * UTF-8 body only for one method literal, and call GetResponse. Any exception is swallowed, so
 * callers detect failure by checking context.Response. Clear should run between uses of one
 * context, because both send methods overwrite Request and Response without closing them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.Collections.Specialized;
using System.IO;

namespace sellano
{
    public class HttpHelper
    {
        /// <summary>
        /// Created on first need inside Execute's catch and reused by every later call.
        /// </summary>
        static RemoteCertificateValidationCallback validationCallback = null;

        public static void SetHeaderValue(WebHeaderCollection header, string name, string value)
        {
            // Reflection gets a non-public instance property of the header collection and writes
            // into the NameValueCollection it returns. Assigning by key replaces any earlier
            // value. If the property is not found, the header is not set and no error is raised.
            PropertyInfo property = typeof(WebHeaderCollection).GetProperty(y.bs.dbk(23062), BindingFlags.NonPublic | BindingFlags.Instance);
            if (property != null)
            {
                NameValueCollection collection = property.GetValue(header, null) as NameValueCollection;
                collection[name] = value;
            }
        }

        // 设置HTTP请求
        // 参数：context（自定义的HttpContext 类型，context.Request 为请求对象）
        // 参数：URL
        // method: Post 或 Get
        // 参数：header 记录头部 (key:Accept value:application/,Content-Type:text/plain...)
        // 参数：Post数据
        public static void Execute(HttpContext context, string method, string url, Dictionary<string, string> header = null, string postStr = null, bool useProxy = false)
        {
            try
            {
                // These ServicePointManager settings are process-wide and are applied again on
                // every call, so they affect all later requests, not just this one.
                ServicePointManager.Expect100Continue = false;
                ServicePointManager.DefaultConnectionLimit = 1000;
                try
                {
                    // If the runtime rejects these protocols, the catch installs the certificate
                    // callback instead.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                catch
                {
                    if (validationCallback == null)
                        validationCallback = new RemoteCertificateValidationCallback(OnValidationResult);
                    ServicePointManager.ServerCertificateValidationCallback = validationCallback;
                }

                // The previous Request and Response on the context are replaced without being
                // closed; Clear is what releases them.
                context.Request = (HttpWebRequest)WebRequest.Create(url);
                if (!useProxy)
                {
                    context.Request.Proxy = null;
                }

                context.Request.Method = method; //GET 或POST
                context.Request.KeepAlive = false;//禁用长连接
                // The same literal is tested at 123 to choose the body-writing branch. So requests
                // with that method keep the default timeouts, while all others get 10 s overall
                // and 5 s per read or write.
                if (method.ToLower() != y.bs.dbk(12696))
                {
                    context.Request.Timeout = 10000;
                    context.Request.ReadWriteTimeout = 5000;
                }
                context.Request.AutomaticDecompression = DecompressionMethods.GZip;
                if (header != null)
                    foreach (var item in header) //设置头部传递信息
                    {
                        SetHeaderValue(context.Request.Headers, item.Key, item.Value);
                    }
                if (method.ToLower() == y.bs.dbk(12696))
                {
                    context.Request.ContentType = y.bs.dbk(23096);
                    // A null postStr makes GetBytes throw. The outer catch then leaves Response
                    // unassigned by this call.
                    byte[] bytes = Encoding.UTF8.GetBytes(postStr);
                    using (Stream stream = context.Request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                // The default agent is used only when no User-Agent came in through the header
                // dictionary.
                if (string.IsNullOrEmpty(context.Request.UserAgent))
                    context.Request.UserAgent = y.bs.dbk(23166);

                context.Response = (HttpWebResponse)context.Request.GetResponse();
            }
            catch
            {
            }

        }

        //带Cookies
        public static void ExecuteWithCookie(HttpContext context, string method, string url, CookieContainer cc, bool isRedirect = true, string postStr = null)
        {
            // Unlike Execute, this always bypasses the proxy, sets no timeouts and leaves
            // ServicePointManager unchanged. Cookies the server sets are stored in cc for later
            // calls.
            try
            {
                context.Request = (HttpWebRequest)WebRequest.Create(url);
                context.Request.Method = method;
                context.Request.Host = new Uri(url).Host;
                context.Request.CookieContainer = cc;
                context.Request.Proxy = null;
                context.Request.AllowAutoRedirect = isRedirect;
                context.Request.UserAgent = y.bs.dbk(23166);
                if (method.ToLower() == y.bs.dbk(12696))
                {
                    context.Request.ContentType = y.bs.dbk(23096);
                    byte[] bytes = Encoding.UTF8.GetBytes(postStr);
                    using (Stream stream = context.Request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                context.Response = (HttpWebResponse)context.Request.GetResponse();
            }
            catch
            {
            }
        }

        public static bool SetAllowUnsafeHeaderParsing20(bool useUnsafe)//设置1.1兼容
        {
            // Each reflection step returns false as soon as a type, property value or field is
            // missing. True means the flag was written onto the shared settings object, which
            // changes it for the whole process.
            Assembly assembly = Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));
            if (assembly == null)
                return false;
            Type type = assembly.GetType(y.bs.dbk(23388));
            if (type == null)
                return false;
            object obj = type.InvokeMember(y.bs.dbk(23488), BindingFlags.GetProperty |
                BindingFlags.Static | BindingFlags.NonPublic, null, null, new object[0]);
            if (obj == null)
                return false;
            FieldInfo field = type.GetField(y.bs.dbk(23506), BindingFlags.NonPublic |
                BindingFlags.Instance);
            if (field == null)
                return false;
            field.SetValue(obj, useUnsafe);
            return true;
        }

        public static void Clear(HttpContext context)
        {
            // A null context is ignored. The response is closed before the request is aborted, and
            // both are set to null so the context can be passed to Execute again.
            if (context != null)
            {
                if (context.Response != null)
                {
                    context.Response.Close();
                    context.Response = null;
                }
                if (context.Request != null)
                {
                    context.Request.Abort();
                    context.Request = null;
                }
            }
        }

        private static bool OnValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a server certificate only when there are no policy errors.
            return errors == SslPolicyErrors.None;
        }
    }
}
