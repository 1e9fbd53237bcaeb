using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace UiLib
{
    /// <summary>
    /// Joins the main window's controls to their commands and shows the login state in its user
    /// label.
    /// </summary>
    public static class SkinHelper
    {
        private static Label userLabel;

        /// <summary>
        /// Each control's Click goes to the action with the control as sender; the tray icon shows
        /// while the program runs and a double click on it brings the window back to the front.
        /// </summary>
        public static void Apply(Form form, NotifyIcon notifyIcon, List<Component> controls, Action<object> action)
        {
            foreach (Control control in controls.OfType<Control>())
            {
                control.Click += (o, e) => action(o);
            }
            userLabel = controls.OfType<Label>().FirstOrDefault();
            notifyIcon.Visible = true;
            notifyIcon.DoubleClick += (o, e) =>
            {
                form.Show();
                form.WindowState = FormWindowState.Normal;
                form.Activate();
            };
        }

        /// <summary>
        /// The user label shows the name when logged in, else 未登录.
        /// </summary>
        public static void ChangeUserPicture(string userName, bool loggedIn)
        {
            Label label = userLabel;
            if (label == null)
            {
                return;
            }
            Action show = () => label.Text = loggedIn ? userName : "未登录";
            if (label.InvokeRequired)
            {
                label.Invoke(show);
            }
            else
            {
                show();
            }
        }
    }
}
