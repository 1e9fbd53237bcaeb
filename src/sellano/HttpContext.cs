/*
 * Holds the HttpWebRequest and HttpWebResponse of one exchange as settable properties, with no
 * checks on what is stored. Each construction first runs the shared start-up and then passes the
 * new instance to the OnCreated partial hook, where another part of the class can add set-up.
 */
using System.Net;
using System.Runtime;

namespace sellano
{
    public partial class HttpContext
    {
        public HttpContext()
        {
            
            // Runs the shared start-up routine on every construction, and always before OnCreated
            // receives the instance.
            InitializeRuntime();
            OnCreated(this);
            
        }
        /// <summary>
        /// Both fields stay null until their property is set, and the getters return whatever was
        /// stored, null included.
        /// </summary>
        private HttpWebRequest request;
        private HttpWebResponse response;
        /// <summary>
		/// 获取返回的请求对象
		/// </summary>
        public HttpWebRequest Request
        {
            get {
            
                return request;
                
            }
            set {
            
                request = value;
                
            }
        }
        /// <summary>
		/// 获取返回的响应对象
		/// </summary>
        public HttpWebResponse Response
        {
            get {
            
                return response;
                
            }
            set
            {
                
                response = value;
                
            }
        }
        /// <summary>
        /// If no part of the class implements this method, the constructor's call to it has no
        /// effect.
        /// </summary>
        partial void OnCreated(HttpContext context);

        internal static bool ReturnsTrue()
        {
            
            return true;
            
        }
        internal static bool ReturnsFalse()
        {
            
            return false;
            
        }
        /// <summary>
        /// Being static, this start-up can also be run without an instance.
        /// </summary>
        internal static void InitializeRuntime()
        {
            
            Startup.EnsureInitialized();
            
        }
    }
}
