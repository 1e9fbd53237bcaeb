namespace sellano
{
    partial class Frm_User
    {
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_User));
            this.pl_BackgroundImage = new System.Windows.Forms.Panel();
            this.pl_userinfo = new System.Windows.Forms.Panel();
            this.lb_UserText2 = new System.Windows.Forms.Label();
            this.lb_UserIdCard = new System.Windows.Forms.Label();
            this.lb_UserTel = new System.Windows.Forms.Label();
            this.lb_UserClass = new System.Windows.Forms.Label();
            this.lb_UserText1 = new System.Windows.Forms.Label();
            this.pl_userlogin = new System.Windows.Forms.Panel();
            this.lb_error = new System.Windows.Forms.Label();
            this.btn_Login = new System.Windows.Forms.Button();
            this.tb_token = new System.Windows.Forms.TextBox();
            this.lb_ChangeToken = new System.Windows.Forms.Label();
            this.lb_token = new System.Windows.Forms.Label();
            this.picBox_User = new System.Windows.Forms.PictureBox();
            this.lb_NickName = new System.Windows.Forms.Label();
            this.pl_BackgroundImage.SuspendLayout();
            this.pl_userinfo.SuspendLayout();
            this.pl_userlogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_User)).BeginInit();
            this.SuspendLayout();
            // 
            // pl_BackgroundImage
            // 
            this.pl_BackgroundImage.BackColor = System.Drawing.SystemColors.Highlight;
            this.pl_BackgroundImage.Controls.Add(this.pl_userinfo);
            this.pl_BackgroundImage.Controls.Add(this.pl_userlogin);
            this.pl_BackgroundImage.Controls.Add(this.lb_NickName);
            this.pl_BackgroundImage.Location = new System.Drawing.Point(0, 0);
            this.pl_BackgroundImage.Name = "pl_BackgroundImage";
            this.pl_BackgroundImage.Size = new System.Drawing.Size(488, 366);
            this.pl_BackgroundImage.TabIndex = 4;
            // 
            // pl_userinfo
            // 
            this.pl_userinfo.BackColor = System.Drawing.Color.White;
            this.pl_userinfo.Controls.Add(this.lb_UserText2);
            this.pl_userinfo.Controls.Add(this.lb_UserIdCard);
            this.pl_userinfo.Controls.Add(this.lb_UserTel);
            this.pl_userinfo.Controls.Add(this.lb_UserClass);
            this.pl_userinfo.Controls.Add(this.lb_UserText1);
            this.pl_userinfo.Location = new System.Drawing.Point(13, 186);
            this.pl_userinfo.Name = "pl_userinfo";
            this.pl_userinfo.Size = new System.Drawing.Size(463, 164);
            this.pl_userinfo.TabIndex = 4;
            // 
            // lb_UserText2
            // 
            this.lb_UserText2.AutoSize = true;
            this.lb_UserText2.Location = new System.Drawing.Point(24, 142);
            this.lb_UserText2.Name = "lb_UserText2";
            this.lb_UserText2.Size = new System.Drawing.Size(0, 12);
            this.lb_UserText2.TabIndex = 7;
            // 
            // lb_UserIdCard
            // 
            this.lb_UserIdCard.AutoSize = true;
            this.lb_UserIdCard.Location = new System.Drawing.Point(24, 112);
            this.lb_UserIdCard.Name = "lb_UserIdCard";
            this.lb_UserIdCard.Size = new System.Drawing.Size(0, 12);
            this.lb_UserIdCard.TabIndex = 7;
            // 
            // lb_UserTel
            // 
            this.lb_UserTel.AutoSize = true;
            this.lb_UserTel.Location = new System.Drawing.Point(24, 79);
            this.lb_UserTel.Name = "lb_UserTel";
            this.lb_UserTel.Size = new System.Drawing.Size(0, 12);
            this.lb_UserTel.TabIndex = 8;
            // 
            // lb_UserClass
            // 
            this.lb_UserClass.AutoSize = true;
            this.lb_UserClass.Location = new System.Drawing.Point(24, 13);
            this.lb_UserClass.Name = "lb_UserClass";
            this.lb_UserClass.Size = new System.Drawing.Size(0, 12);
            this.lb_UserClass.TabIndex = 9;
            // 
            // lb_UserText1
            // 
            this.lb_UserText1.AutoSize = true;
            this.lb_UserText1.Location = new System.Drawing.Point(24, 46);
            this.lb_UserText1.Name = "lb_UserText1";
            this.lb_UserText1.Size = new System.Drawing.Size(0, 12);
            this.lb_UserText1.TabIndex = 9;
            // 
            // pl_userlogin
            // 
            this.pl_userlogin.BackColor = System.Drawing.Color.White;
            this.pl_userlogin.Controls.Add(this.lb_error);
            this.pl_userlogin.Controls.Add(this.btn_Login);
            this.pl_userlogin.Controls.Add(this.tb_token);
            this.pl_userlogin.Controls.Add(this.lb_ChangeToken);
            this.pl_userlogin.Controls.Add(this.lb_token);
            this.pl_userlogin.Controls.Add(this.picBox_User);
            this.pl_userlogin.Location = new System.Drawing.Point(12, 71);
            this.pl_userlogin.Name = "pl_userlogin";
            this.pl_userlogin.Size = new System.Drawing.Size(464, 108);
            this.pl_userlogin.TabIndex = 3;
            // 
            // lb_error
            // 
            this.lb_error.AutoSize = true;
            this.lb_error.ForeColor = System.Drawing.Color.Red;
            this.lb_error.Location = new System.Drawing.Point(130, 71);
            this.lb_error.Name = "lb_error";
            this.lb_error.Size = new System.Drawing.Size(0, 12);
            this.lb_error.TabIndex = 6;
            // 
            // btn_Login
            // 
            this.btn_Login.Location = new System.Drawing.Point(370, 45);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new System.Drawing.Size(75, 23);
            this.btn_Login.TabIndex = 5;
            this.btn_Login.Text = "登陆";
            this.btn_Login.UseVisualStyleBackColor = true;
            this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
            // 
            // tb_token
            // 
            this.tb_token.Location = new System.Drawing.Point(191, 46);
            this.tb_token.Name = "tb_token";
            this.tb_token.Size = new System.Drawing.Size(172, 22);
            this.tb_token.TabIndex = 4;
            // 
            // lb_ChangeToken
            // 
            this.lb_ChangeToken.AutoSize = true;
            this.lb_ChangeToken.ForeColor = System.Drawing.Color.Blue;
            this.lb_ChangeToken.Location = new System.Drawing.Point(129, 51);
            this.lb_ChangeToken.Name = "lb_ChangeToken";
            this.lb_ChangeToken.Size = new System.Drawing.Size(53, 12);
            this.lb_ChangeToken.TabIndex = 3;
            this.lb_ChangeToken.Text = "更换账号";
            this.lb_ChangeToken.Click += new System.EventHandler(this.lb_ChangeToken_Click);
            // 
            // lb_token
            // 
            this.lb_token.AutoSize = true;
            this.lb_token.Location = new System.Drawing.Point(127, 25);
            this.lb_token.Name = "lb_token";
            this.lb_token.Size = new System.Drawing.Size(29, 12);
            this.lb_token.TabIndex = 2;
            this.lb_token.Text = "Token";
            // 
            // picBox_User
            // 
            this.picBox_User.Image = ((System.Drawing.Image)(resources.GetObject("picBox_User.Image")));
            this.picBox_User.Location = new System.Drawing.Point(27, 14);
            this.picBox_User.Name = "picBox_User";
            this.picBox_User.Size = new System.Drawing.Size(78, 78);
            this.picBox_User.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBox_User.TabIndex = 1;
            this.picBox_User.TabStop = false;
            // 
            // lb_NickName
            // 
            this.lb_NickName.AutoSize = true;
            this.lb_NickName.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_NickName.ForeColor = System.Drawing.Color.White;
            this.lb_NickName.Location = new System.Drawing.Point(47, 20);
            this.lb_NickName.Name = "lb_NickName";
            this.lb_NickName.Size = new System.Drawing.Size(400, 35);
            this.lb_NickName.TabIndex = 0;
            this.lb_NickName.Text = "用户中心";
            // 
            // Frm_User
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 362);
            this.Controls.Add(this.pl_BackgroundImage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_User";
            this.Text = "用户信息";
            this.Load += new System.EventHandler(this.Frm_User_Load);
            this.pl_BackgroundImage.ResumeLayout(false);
            this.pl_BackgroundImage.PerformLayout();
            this.pl_userinfo.ResumeLayout(false);
            this.pl_userinfo.PerformLayout();
            this.pl_userlogin.ResumeLayout(false);
            this.pl_userlogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_User)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pl_BackgroundImage;
        private System.Windows.Forms.Panel pl_userinfo;
        private System.Windows.Forms.Label lb_UserClass;
        private System.Windows.Forms.Label lb_UserText1;
        private System.Windows.Forms.Label lb_UserText2;
        private System.Windows.Forms.Label lb_UserIdCard;
        private System.Windows.Forms.Label lb_UserTel;
        private System.Windows.Forms.Label lb_NickName;
        private System.Windows.Forms.PictureBox picBox_User;
        private System.Windows.Forms.Label lb_ChangeToken;
        private System.Windows.Forms.Panel pl_userlogin;
        private System.Windows.Forms.Label lb_token;
        private System.Windows.Forms.TextBox tb_token;
        private System.Windows.Forms.Button btn_Login;
        private System.Windows.Forms.Label lb_error;
    }
}
