using System.Windows.Forms;
using Fiddler;
using ProxyLib;

namespace HookLib
{
    /// <summary>
    /// When the main window closes, the capture shuts down and the proxy settings are restored.
    /// </summary>
    public class WindowHook
    {
        public WindowHook(Form form)
        {
            form.FormClosing += (o, e) =>
            {
                FiddlerApplication.Shutdown();
                ProxyHelper.Restore();
            };
        }
    }
}
