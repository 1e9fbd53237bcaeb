using System.Net;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace sellano
{
    public partial class HttpContext
    {
        /// <summary>
        /// NoInlining keeps each member a separate call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpContext()
        {
            
            // Runs the shared start-up routine on every construction, and always before OnCreated
            // receives the instance.
            InitializeRuntime();
            // The instance is handed on with Request and Response still null.
            OnCreated(this);
            
        }
        /// <summary>
        /// Both fields stay null until set. Nothing here checks that the request and response
        /// belong to the same exchange.
        /// </summary>
        private HttpWebRequest request;
        private HttpWebResponse response;
        /// <summary>
		/// 获取返回的请求对象
		/// </summary>
        public HttpWebRequest Request
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
            
                return request;
                
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
            
                request = value;
                
            }
        }
        /// <summary>
		/// 获取返回的响应对象
		/// </summary>
        public HttpWebResponse Response
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
            
                return response;
                
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
                response = value;
                
            }
        }
        partial void OnCreated(HttpContext context);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsTrue()
        {
            
            return true;
            
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsFalse()
        {
            
            return false;
            
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            
            Startup.EnsureInitialized();
            
        }
    }
}
