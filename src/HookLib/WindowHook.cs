using System.Windows.Forms;
using Fiddler;

namespace HookLib
{
    /// <summary>
    /// When the main window closes, the capture shuts down; ProxyHelper restores the proxy
    /// settings when the process exits.
    /// </summary>
    public class WindowHook
    {
        public WindowHook(Form form)
        {
            form.FormClosing += (o, e) => FiddlerApplication.Shutdown();
        }
    }
}
