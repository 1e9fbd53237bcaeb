/*
 * Presents a registration dialog that checks a password locally and then submits the account
 * fields to a server. On load the form fixes its dialog style and shows the link label only when
 * Global.proxy is zero. A click validates the password and its confirmation, then posts the fields
 * on a background thread with a fresh cookie container. The result is read from one response
 * header and shown in lblStatus, and the button stays disabled until the request ends.
 */
using System;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;

namespace sellano
{
    public class FrmRegister : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMain;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtUserPwd;
        private System.Windows.Forms.Label labPwd;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label labTm;
        private System.Windows.Forms.TextBox txtRName;
        private System.Windows.Forms.Label labRName;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.TextBox txtRePwd;
        private System.Windows.Forms.Label labRePwd;
        private System.Windows.Forms.LinkLabel labFK;

        public FrmRegister()
        {
            InitializeComponent();
            this.Load += new EventHandler(FrmRegister_Load);
        }

        private void FrmRegister_Load(object sender, EventArgs e)
        {
            lblMain.Text = Global.SoftName + y.bs.dbk(7142);
            if (Global.proxy != 0)
            {
                labFK.Visible = false;
            }
            else
            {
                labFK.Visible = true;
            }
            // Replaces the Font scaling set in InitializeComponent, so controls keep their
            // designer pixel sizes whatever the system font.
            this.AutoScaleMode = AutoScaleMode.None;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Each click starts with an empty cookie container, so no cookies carry over between
            // attempts.
            CookieContainer cookie = new CookieContainer();
            string userName = txtUserName.Text.Trim();
            string userPwd = txtUserPwd.Text;
            string rePwd = txtRePwd.Text;
            string rName = txtRName.Text;

            // A password must be longer than six characters (seven passes, six fails) and match
            // all three patterns; the first failing test stops the rest and shows one shared
            // message.
            if (userPwd.Length <= 6
                || !Regex.IsMatch(userPwd, y.bs.dbk(3922))
                || !Regex.IsMatch(userPwd, y.bs.dbk(3936))
                || !Regex.IsMatch(userPwd, y.bs.dbk(3950)))
            {
                lblStatus.Text = y.bs.dbk(3964);
                return;
            }
            // The username is trimmed but both password fields are compared as typed, so a
            // trailing space makes them differ.
            if (userPwd != rePwd)
            {
                lblStatus.Text = y.bs.dbk(7154);
                return;
            }

            // Disabled before the worker starts so a second click cannot send a parallel request;
            // the finally block re-enables it.
            btnLogin.Enabled = false;
            Thread thread = new Thread(() =>
            {
                try
                {
                    try
                    {
                        string postData = string.Format(y.bs.dbk(24056), userName, userPwd, rName);
                        string url = Global.HOST + y.bs.dbk(24122);
                        HttpContext context = new HttpContext();
                        HttpHelper.ExecuteWithCookie(context, y.bs.dbk(7788), url, cookie, false, postData);
                        string header = context.Response.Headers[y.bs.dbk(24154)];
                        // Success is decided only by whether this header is present; an absent or
                        // empty header shows the same message as an exception.
                        if (string.IsNullOrEmpty(header))
                        {
                            if (lblStatus.InvokeRequired)
                            {
                                lblStatus.Invoke(new Action(() => { lblStatus.Text = y.bs.dbk(24174); }));
                            }
                        }
                        else if (lblStatus.InvokeRequired)
                        {
                            lblStatus.Invoke(new Action(() => { lblStatus.Text = y.bs.dbk(24186); }));
                        }
                    }
                    catch
                    {
                        if (lblStatus.InvokeRequired)
                        {
                            lblStatus.Invoke(new Action(() => { lblStatus.Text = y.bs.dbk(24174); }));
                        }
                    }
                }
                finally
                {
                    // Updates go through Invoke because this code runs on the worker thread, not
                    // the UI thread that owns the controls.
                    if (btnLogin.InvokeRequired)
                    {
                        btnLogin.Invoke(new Action(() => { btnLogin.Enabled = true; }));
                    }
                }
            });
            // A background thread does not keep the process alive if the application exits
            // mid-request.
            thread.IsBackground = true;
            thread.Start();
        }

        private void labFK_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the combined address with the system's default handler.
            Process.Start(Global.SiteURL + y.bs.dbk(7172));
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegister));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnLogin = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtRName = new System.Windows.Forms.TextBox();
            this.labRName = new System.Windows.Forms.Label();
            this.txtRePwd = new System.Windows.Forms.TextBox();
            this.labRePwd = new System.Windows.Forms.Label();
            this.txtUserPwd = new System.Windows.Forms.TextBox();
            this.labPwd = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.labTm = new System.Windows.Forms.Label();
            this.lblMain = new System.Windows.Forms.Label();
            this.labFK = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lblMain);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = y.bs.dbk(3548);
            this.panel1.Size = new System.Drawing.Size(488, 387);
            this.panel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel2.Controls.Add(this.btnLogin);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 111);
            this.panel2.Name = y.bs.dbk(3644);
            this.panel2.Size = new System.Drawing.Size(488, 276);
            this.panel2.TabIndex = 0;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(186, 242);
            this.btnLogin.Name = y.bs.dbk(7192);
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 1;
            this.btnLogin.Text = y.bs.dbk(7210);
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labFK);
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.txtRName);
            this.groupBox1.Controls.Add(this.labRName);
            this.groupBox1.Controls.Add(this.txtRePwd);
            this.groupBox1.Controls.Add(this.labRePwd);
            this.groupBox1.Controls.Add(this.txtUserPwd);
            this.groupBox1.Controls.Add(this.labPwd);
            this.groupBox1.Controls.Add(this.txtUserName);
            this.groupBox1.Controls.Add(this.labTm);
            this.groupBox1.Location = new System.Drawing.Point(57, 26);
            this.groupBox1.Name = y.bs.dbk(1060);
            this.groupBox1.Size = new System.Drawing.Size(373, 210);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = y.bs.dbk(7218);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(24, 152);
            this.lblStatus.Name = y.bs.dbk(3660);
            this.lblStatus.Size = new System.Drawing.Size(0, 12);
            this.lblStatus.TabIndex = 2;
            // 
            // txtRName
            // 
            this.txtRName.Location = new System.Drawing.Point(77, 168);
            this.txtRName.Name = y.bs.dbk(7230);
            this.txtRName.Size = new System.Drawing.Size(283, 22);
            this.txtRName.TabIndex = 4;
            // 
            // labRName
            // 
            this.labRName.AutoSize = true;
            this.labRName.Location = new System.Drawing.Point(28, 172);
            this.labRName.Name = y.bs.dbk(3612);
            this.labRName.Size = new System.Drawing.Size(41, 12);
            this.labRName.TabIndex = 0;
            this.labRName.Text = y.bs.dbk(7250);
            // 
            // txtRePwd
            // 
            this.txtRePwd.Location = new System.Drawing.Point(77, 123);
            this.txtRePwd.Name = y.bs.dbk(7260);
            this.txtRePwd.PasswordChar = '*';
            this.txtRePwd.Size = new System.Drawing.Size(283, 22);
            this.txtRePwd.TabIndex = 3;
            // 
            // labRePwd
            // 
            this.labRePwd.AutoSize = true;
            this.labRePwd.Location = new System.Drawing.Point(17, 127);
            this.labRePwd.Name = y.bs.dbk(3596);
            this.labRePwd.Size = new System.Drawing.Size(53, 12);
            this.labRePwd.TabIndex = 0;
            this.labRePwd.Text = y.bs.dbk(7300);
            // 
            // txtUserPwd
            // 
            this.txtUserPwd.Location = new System.Drawing.Point(77, 80);
            this.txtUserPwd.Name = y.bs.dbk(3710);
            this.txtUserPwd.PasswordChar = '*';
            this.txtUserPwd.Size = new System.Drawing.Size(283, 22);
            this.txtUserPwd.TabIndex = 2;
            // 
            // labPwd
            // 
            this.labPwd.AutoSize = true;
            this.labPwd.Location = new System.Drawing.Point(17, 85);
            this.labPwd.Name = y.bs.dbk(1558);
            this.labPwd.Size = new System.Drawing.Size(53, 12);
            this.labPwd.TabIndex = 0;
            this.labPwd.Text = y.bs.dbk(7312);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(77, 34);
            this.txtUserName.Name = y.bs.dbk(7324);
            this.txtUserName.Size = new System.Drawing.Size(283, 22);
            this.txtUserName.TabIndex = 1;
            // 
            // labTm
            // 
            this.labTm.AutoSize = true;
            this.labTm.Location = new System.Drawing.Point(17, 38);
            this.labTm.Name = y.bs.dbk(860);
            this.labTm.Size = new System.Drawing.Size(53, 12);
            this.labTm.TabIndex = 0;
            this.labTm.Text = y.bs.dbk(7346);
            // 
            // lblMain
            // 
            this.lblMain.AutoSize = true;
            this.lblMain.Font = new System.Drawing.Font(y.bs.dbk(776), 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblMain.ForeColor = System.Drawing.Color.White;
            this.lblMain.Location = new System.Drawing.Point(52, 27);
            this.lblMain.Name = y.bs.dbk(3842);
            this.lblMain.Size = new System.Drawing.Size(400, 35);
            this.lblMain.TabIndex = 0;
            this.lblMain.Text = y.bs.dbk(7358);
            // 
            // labFK
            // 
            this.labFK.AutoSize = true;
            this.labFK.Location = new System.Drawing.Point(271, 193);
            this.labFK.Name = y.bs.dbk(7384);
            this.labFK.Size = new System.Drawing.Size(89, 12);
            this.labFK.TabIndex = 5;
            this.labFK.TabStop = true;
            this.labFK.Text = y.bs.dbk(7404);
            this.labFK.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labFK_LinkClicked);
            // 
            // FrmRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 387);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(y.bs.dbk(3326))));
            this.Name = y.bs.dbk(7422);
            this.Text = y.bs.dbk(7218);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
