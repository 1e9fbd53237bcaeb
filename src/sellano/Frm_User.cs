using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using sellano.entity;
using System.Text.RegularExpressions;
namespace sellano

{
    public partial class Frm_User : Form
    {
        public Frm_User()
        {
            InitializeComponent();
        }

        private void Frm_User_Load(object sender, EventArgs e)
        {
            lb_NickName.Text = Global.SoftName + "用户信息";
            tb_token.Visible = false;
            btn_Login.Visible = false;
            List<Label> labels = new List<Label> { lb_token, lb_UserClass, lb_UserText1, lb_UserTel, lb_UserIdCard, lb_UserText2 };
            for (int i = 0; i < labels.Count; i++)
            {
                labels[i].Text = Global.User.Details[i];
            }
        }

        private void lb_ChangeToken_Click(object o, EventArgs e)
        {
            tb_token.Visible = true;
            btn_Login.Visible = true;
        }

        private void btn_Login_Click(object o , EventArgs e)
        {
            lb_error.Text = "";
            string userToken = Global.User.Token;
            string newToken = tb_token.Text;

            if (newToken.Length > 6
                && Regex.IsMatch(newToken, "^\\w+$")
                && Regex.IsMatch(newToken, "^\\w{7,}$")
                && Regex.IsMatch(newToken, "^\\w{16}$"))
            {
                btn_Login.Enabled = false;
                Thread thread = new Thread(() =>
                {
                    string postData = string.Format("token={0}&userToken={1}", newToken, userToken);
                    string url = Global.HOST + "/Account/Token";
                    HttpContext http = new HttpContext();
                    HttpHelper.ExecuteWithCookie(http, "POST", url, null, false, postData);
                    // A failed request leaves no response, and reading it throws; the failure is
                    // shown instead of the reply.
                    string html;
                    try
                    {
                        using (StreamReader sr = new StreamReader(http.Response.GetResponseStream(), Encoding.UTF8))
                        {
                            html = sr.ReadToEnd();
                        }
                    }
                    catch (Exception)
                    {
                        html = "提交失败";
                    }
                    if (lb_error.InvokeRequired)
                    {
                        lb_error.Invoke(new Action(() =>
                        {
                            lb_error.Text = html;
                        }));
                    }
                    if (btn_Login.InvokeRequired)
                    {
                        btn_Login.Invoke(new Action(() =>
                        {
                            btn_Login.Enabled = true;
                        }));
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                lb_error.Text = "账号格式不正确";
            }
        }
    }
}
