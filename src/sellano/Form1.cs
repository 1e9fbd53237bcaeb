/*
 * Builds the main window of a download-task manager and starts its background work.
 * InitializeComponent lays out the menus, the filter radio buttons, a read-only task grid and a
 * tray icon. Form1_Load then sets the titles, wires menu items through Navigator, binds a
 * TaskListManager to the grid and loads config.xml into Global. It then starts two
 * BackgroundWorkers. One prepares the proxy, offers an update and starts a TrafficSniffer whose
 * captured entities go to the task list. The other may show the login dialog, then checks the
 * stored token against the server every five seconds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using Fiddler;
using sellano.manager;
using System.Drawing;
using sellano.entity;
using TaskLib;
using CaptureLib;
using HookLib;
using ProxyLib;
using UiLib;

namespace sellano
{
    public class Form1 : Form
    {
        /// <summary>
        /// Form1_Load is attached after InitializeComponent, so it runs when the window first loads
        /// and can use every control built there.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            this.Load += new EventHandler(Form1_Load);
        }


        /// <summary>
        /// components holds contextMenuStrip1 and notifyIcon1, because both are constructed with
        /// this.components, so disposing the container releases them with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem xinjianrenwuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zhongxinkaishiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zantingrenwuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shanchurenwuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tuichusoftwareToolStripMenuItem;
        
        private System.Windows.Forms.Panel header;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem layout;
        private System.Windows.Forms.ToolStripMenuItem menu;
        private System.Windows.Forms.ToolStripMenuItem exit;
        private System.Windows.Forms.ToolStripMenuItem 保存目录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加链接ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 检查更新ToolStripMenuItem;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox logo1;
        private System.Windows.Forms.Panel groupBox2;
        private System.Windows.Forms.Panel groupBox3;
        private System.Windows.Forms.Panel groupBox4;
        private System.Windows.Forms.PictureBox new1;
        private System.Windows.Forms.PictureBox start1;
        private System.Windows.Forms.PictureBox del1;
        private System.Windows.Forms.CheckBox chkautostart;
        private System.Windows.Forms.DataGridView dgvlist;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem taskinfo;
        private System.Windows.Forms.RadioButton rdstop;
        private System.Windows.Forms.RadioButton rdfinish;
        private System.Windows.Forms.RadioButton radioButton1;
         private System.Windows.Forms.Label lbluser;
         private System.Windows.Forms.ToolStripMenuItem 官方问答ToolStripMenuItem;
         private System.Windows.Forms.ToolStripMenuItem 联系客服ToolStripMenuItem;
         private System.Windows.Forms.ToolStripMenuItem 最新软件ToolStripMenuItem;
         private System.Windows.Forms.ToolStripMenuItem 官方群ToolStripMenuItem;
         private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.RadioButton rdbtm3u8;
        private System.Windows.Forms.RadioButton rdbtmp4;
        private System.Windows.Forms.ToolStripMenuItem certToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearCertToolStripMenuItem;

        /// <summary>
        /// Created in Form1_Load before either worker starts; update_and_check reads it to build
        /// the sniffer's AddTask callback, so that order must hold.
        /// </summary>
        private TaskListManager appManager;

        /// <summary>
        /// Static and built lazily on the first BindTaskAndSetUser run, then reused for every later
        /// Invoke.
        /// </summary>
        private static Action showLoginAction;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.xinjianrenwuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zantingrenwuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tuichusoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.联系客服ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.最新软件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zhongxinkaishiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shanchurenwuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.官方群ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.header = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.layout = new System.Windows.Forms.ToolStripMenuItem();
            this.menu = new System.Windows.Forms.ToolStripMenuItem();
            this.exit = new System.Windows.Forms.ToolStripMenuItem();
            this.保存目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加链接ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.检查更新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskinfo = new System.Windows.Forms.ToolStripMenuItem();
            this.官方问答ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdbtmp4 = new System.Windows.Forms.RadioButton();
            this.rdbtm3u8 = new System.Windows.Forms.RadioButton();
            this.chkautostart = new System.Windows.Forms.CheckBox();
            this.rdstop = new System.Windows.Forms.RadioButton();
            this.rdfinish = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.logo1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.Panel();
            this.lbluser = new System.Windows.Forms.Label();
            this.new1 = new System.Windows.Forms.PictureBox();
            this.start1 = new System.Windows.Forms.PictureBox();
            this.del1 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.Panel();
            this.dgvlist = new System.Windows.Forms.DataGridView();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.certToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.header.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.new1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.start1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.del1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvlist)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xinjianrenwuToolStripMenuItem,
            this.zantingrenwuToolStripMenuItem,
            this.tuichusoftwareToolStripMenuItem,
            this.联系客服ToolStripMenuItem,
            this.最新软件ToolStripMenuItem,
            this.zhongxinkaishiToolStripMenuItem,
            this.shanchurenwuToolStripMenuItem,
            this.官方群ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 180);
            this.contextMenuStrip1.Text = "菜单";
            // 
            // xinjianrenwuToolStripMenuItem
            // 
            this.xinjianrenwuToolStripMenuItem.Name = "xinjianrenwuToolStripMenuItem";
            this.xinjianrenwuToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.xinjianrenwuToolStripMenuItem.Text = "新建任务";
            // 
            // zantingrenwuToolStripMenuItem
            // 
            this.zantingrenwuToolStripMenuItem.Name = "zantingrenwuToolStripMenuItem";
            this.zantingrenwuToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.zantingrenwuToolStripMenuItem.Text = "暂停任务";
            // 
            // tuichusoftwareToolStripMenuItem
            // 
            this.tuichusoftwareToolStripMenuItem.Name = "tuichusoftwareToolStripMenuItem";
            this.tuichusoftwareToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.tuichusoftwareToolStripMenuItem.Text = "退出软件";
            // 
            // 联系客服ToolStripMenuItem
            // 
            this.联系客服ToolStripMenuItem.Name = "联系客服ToolStripMenuItem";
            this.联系客服ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.联系客服ToolStripMenuItem.Text = "联系客服";
            // 
            // 最新软件ToolStripMenuItem
            // 
            this.最新软件ToolStripMenuItem.Name = "最新软件ToolStripMenuItem";
            this.最新软件ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.最新软件ToolStripMenuItem.Text = "最新软件";
            // 
            // zhongxinkaishiToolStripMenuItem
            // 
            this.zhongxinkaishiToolStripMenuItem.Name = "zhongxinkaishiToolStripMenuItem";
            this.zhongxinkaishiToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.zhongxinkaishiToolStripMenuItem.Text = "重新开始";
            // 
            // shanchurenwuToolStripMenuItem
            // 
            this.shanchurenwuToolStripMenuItem.Name = "shanchurenwuToolStripMenuItem";
            this.shanchurenwuToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.shanchurenwuToolStripMenuItem.Text = "删除任务";
            // 
            // 官方群ToolStripMenuItem
            // 
            this.官方群ToolStripMenuItem.Name = "官方群ToolStripMenuItem";
            this.官方群ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.官方群ToolStripMenuItem.Text = "联系客服";
            // 
            // header
            // 
            this.header.Controls.Add(this.menuStrip1);
            this.header.Dock = System.Windows.Forms.DockStyle.Top;
            this.header.Location = new System.Drawing.Point(5, 32);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(893, 31);
            this.header.TabIndex = 46;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.layout,
            this.taskinfo,
            this.官方问答ToolStripMenuItem,
            this.certToolStripMenuItem,
            this.toolStripMenuItem8});
            this.menuStrip1.Location = new System.Drawing.Point(-10, 2);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(406, 29);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // layout
            // 
            this.layout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu,
            this.保存目录ToolStripMenuItem,
            this.添加链接ToolStripMenuItem,
            this.检查更新ToolStripMenuItem,
            this.exit});
            this.layout.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.layout.Name = "layout";
            this.layout.Size = new System.Drawing.Size(86, 25);
            this.layout.Text = "系统";
            // 
            // menu
            // 
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(224, 26);
            this.menu.Text = "设置";
            // 
            // exit
            // 
            this.exit.Name = "exit";
            this.exit.Size = new System.Drawing.Size(224, 26);
            this.exit.Text = "退出";
            this.exit.Click += new System.EventHandler(this.exit_Click);
            // 
            // 保存目录ToolStripMenuItem
            // 
            this.保存目录ToolStripMenuItem.Name = "保存目录ToolStripMenuItem";
            this.保存目录ToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.保存目录ToolStripMenuItem.Text = "保存目录";
            // 
            // 添加链接ToolStripMenuItem
            // 
            this.添加链接ToolStripMenuItem.Name = "添加链接ToolStripMenuItem";
            this.添加链接ToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.添加链接ToolStripMenuItem.Text = "添加链接";
            // 
            // 检查更新ToolStripMenuItem
            // 
            this.检查更新ToolStripMenuItem.Name = "检查更新ToolStripMenuItem";
            this.检查更新ToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.检查更新ToolStripMenuItem.Text = "检查更新";
            // 
            // taskinfo
            // 
            this.taskinfo.Name = "taskinfo";
            this.taskinfo.Size = new System.Drawing.Size(86, 25);
            this.taskinfo.Text = "任务信息";
            // 
            // 官方问答ToolStripMenuItem
            // 
            this.官方问答ToolStripMenuItem.Name = "官方问答ToolStripMenuItem";
            this.官方问答ToolStripMenuItem.Size = new System.Drawing.Size(54, 25);
            this.官方问答ToolStripMenuItem.Text = "官方问答";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(86, 25);
            this.toolStripMenuItem8.Text = "帮助";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(5, 63);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(893, 27);
            this.groupBox1.TabIndex = 47;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdbtmp4);
            this.panel2.Controls.Add(this.rdbtm3u8);
            this.panel2.Controls.Add(this.chkautostart);
            this.panel2.Controls.Add(this.rdstop);
            this.panel2.Controls.Add(this.rdfinish);
            this.panel2.Controls.Add(this.radioButton1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(300, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(593, 27);
            this.panel2.TabIndex = 0;
            // 
            // rdbtmp4
            // 
            this.rdbtmp4.AutoSize = true;
            this.rdbtmp4.Location = new System.Drawing.Point(340, 6);
            this.rdbtmp4.Name = "rdbtmp4";
            this.rdbtmp4.Size = new System.Drawing.Size(59, 16);
            this.rdbtmp4.TabIndex = 2;
            this.rdbtmp4.Text = "MP4";
            this.rdbtmp4.UseVisualStyleBackColor = true;
            // 
            // rdbtm3u8
            // 
            this.rdbtm3u8.AutoSize = true;
            this.rdbtm3u8.Location = new System.Drawing.Point(48, 6);
            this.rdbtm3u8.Name = "rdbtm3u8";
            this.rdbtm3u8.Size = new System.Drawing.Size(47, 16);
            this.rdbtm3u8.TabIndex = 2;
            this.rdbtm3u8.Text = "M3U8";
            this.rdbtm3u8.UseVisualStyleBackColor = true;
            this.rdbtm3u8.Visible = false;
            // 
            // chkautostart
            // 
            this.chkautostart.AutoSize = true;
            this.chkautostart.Checked = true;
            this.chkautostart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkautostart.Location = new System.Drawing.Point(154, 6);
            this.chkautostart.Name = "chkautostart";
            this.chkautostart.Size = new System.Drawing.Size(96, 16);
            this.chkautostart.TabIndex = 1;
            this.chkautostart.Text = "自动开始下载";
            this.chkautostart.UseVisualStyleBackColor = true;
            // 
            // rdstop
            // 
            this.rdstop.AutoSize = true;
            this.rdstop.Checked = true;
            this.rdstop.Location = new System.Drawing.Point(504, 5);
            this.rdstop.Name = "rdstop";
            this.rdstop.Size = new System.Drawing.Size(83, 16);
            this.rdstop.TabIndex = 0;
            this.rdstop.TabStop = true;
            this.rdstop.Text = "未完成任务";
            this.rdstop.UseVisualStyleBackColor = true;
            // 
            // rdfinish
            // 
            this.rdfinish.AutoSize = true;
            this.rdfinish.Location = new System.Drawing.Point(414, 5);
            this.rdfinish.Name = "rdfinish";
            this.rdfinish.Size = new System.Drawing.Size(83, 16);
            this.rdfinish.TabIndex = 0;
            this.rdfinish.Text = "已完成任务";
            this.rdfinish.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(258, 6);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(71, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Text = "全部任务";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(31, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "视频嗅探下载器";
            // 
            // logo1
            // 
            this.logo1.Image = ((System.Drawing.Image)(resources.GetObject("logo1.Image")));
            this.logo1.Location = new System.Drawing.Point(6, 5);
            this.logo1.Name = "logo1";
            this.logo1.Size = new System.Drawing.Size(26, 18);
            this.logo1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logo1.TabIndex = 44;
            this.logo1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lbluser);
            this.groupBox2.Controls.Add(this.new1);
            this.groupBox2.Controls.Add(this.start1);
            this.groupBox2.Controls.Add(this.del1);
            this.groupBox2.Location = new System.Drawing.Point(714, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(179, 27);
            this.groupBox2.TabIndex = 45;
            // 
            // lbluser
            // 
            this.lbluser.AutoSize = true;
            this.lbluser.Location = new System.Drawing.Point(28, 9);
            this.lbluser.Name = "lbluser";
            this.lbluser.Size = new System.Drawing.Size(53, 12);
            this.lbluser.TabIndex = 47;
            this.lbluser.Text = "未登录";
            // 
            // new1
            // 
            this.new1.Image = ((System.Drawing.Image)(resources.GetObject("new1.Image")));
            this.new1.Location = new System.Drawing.Point(112, 2);
            this.new1.Name = "new1";
            this.new1.Size = new System.Drawing.Size(30, 22);
            this.new1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.new1.TabIndex = 39;
            this.new1.TabStop = false;
            // 
            // start1
            // 
            this.start1.Image = ((System.Drawing.Image)(resources.GetObject("start1.Image")));
            this.start1.Location = new System.Drawing.Point(82, 5);
            this.start1.Name = "start1";
            this.start1.Size = new System.Drawing.Size(28, 18);
            this.start1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.start1.TabIndex = 37;
            this.start1.TabStop = false;
            // 
            // del1
            // 
            this.del1.Image = ((System.Drawing.Image)(resources.GetObject("del1.Image")));
            this.del1.Location = new System.Drawing.Point(146, 5);
            this.del1.Name = "del1";
            this.del1.Size = new System.Drawing.Size(30, 18);
            this.del1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.del1.TabIndex = 38;
            this.del1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.logo1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(5, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(893, 27);
            this.groupBox3.TabIndex = 44;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.White;
            this.groupBox4.Controls.Add(this.dgvlist);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(5, 90);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(893, 515);
            this.groupBox4.TabIndex = 49;
            // 
            // dgvlist
            // 
            this.dgvlist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvlist.Location = new System.Drawing.Point(0, 0);
            this.dgvlist.Name = "dgvlist";
            this.dgvlist.ReadOnly = true;
            this.dgvlist.RowTemplate.Height = 24;
            this.dgvlist.Size = new System.Drawing.Size(893, 515);
            this.dgvlist.TabIndex = 42;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "视频下载";
            // 
            // certToolStripMenuItem
            // 
            this.certToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearAllToolStripMenuItem,
            this.clearCertToolStripMenuItem});
            this.certToolStripMenuItem.Name = "certToolStripMenuItem";
            this.certToolStripMenuItem.Size = new System.Drawing.Size(86, 25);
            this.certToolStripMenuItem.Text = "证书";
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(152, 26);
            this.clearAllToolStripMenuItem.Text = "清除证书并还原代理";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // clearCertToolStripMenuItem
            // 
            this.clearCertToolStripMenuItem.Name = "clearCertToolStripMenuItem";
            this.clearCertToolStripMenuItem.Size = new System.Drawing.Size(152, 26);
            this.clearCertToolStripMenuItem.Text = "清除证书";
            this.clearCertToolStripMenuItem.Click += new System.EventHandler(this.clearCertToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(903, 610);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.header);
            this.Controls.Add(this.groupBox3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "视频嗅探下载器";
            this.contextMenuStrip1.ResumeLayout(false);
            this.header.ResumeLayout(false);
            this.header.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.new1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.start1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.del1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvlist)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 程序启动时进行初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(Object sender, EventArgs e)
        {
            // A value of 1 selects the first name and site; any other value, including 0, selects
            // the second pair.
            if (Global.proxy == 1)
            {
                Global.SoftName = "视频嗅探下载器";
                Global.SiteURL = "https://www.video-sniffer.example/";
            }
            else
            {
                Global.SoftName = "视频下载器";
                Global.SiteURL = "https://www.video-downloader.example/";
            }

            //设置程序标题
            this.Text = Global.SoftName + "版本：" + Global.CURRENT_VERSION;

            //更新版本号
            this.label2.Text = Global.SoftName + "版本：" + Global.CURRENT_VERSION;

            // The two certificate items are wired in InitializeComponent and left out of this
            // list, while exit is both wired there and passed to Navigator.
            List<ToolStripMenuItem> menuItems = new List<ToolStripMenuItem>();
            menuItems.Add(menu);
            menuItems.Add(exit);
            menuItems.Add(toolStripMenuItem8);
            menuItems.Add(taskinfo);
            menuItems.Add(官方问答ToolStripMenuItem);
            menuItems.Add(保存目录ToolStripMenuItem);
            menuItems.Add(添加链接ToolStripMenuItem);
            menuItems.Add(检查更新ToolStripMenuItem);

            Navigator navigator = new Navigator(menuItems);
            navigator.SetListener();

            //程序启动时获取任务列表
            this.appManager = new TaskListManager(this.dgvlist);
            // rdstop is the radio button checked by default in InitializeComponent, and it is the
            // object passed on this first call.
            this.appManager.OnCommand(this.rdstop);

            // SkinHelper receives eleven controls plus the manager's OnCommand as an
            // Action<object>, so the same entry point used above also serves later commands.
            SkinHelper.Apply(this, notifyIcon1, new List<Component>() { 
                          groupBox3, del1, start1, new1, lbluser, radioButton1, rdfinish, rdstop, chkautostart, rdbtm3u8, rdbtmp4 },
                new Action<object>(this.appManager.OnCommand));

            // Runs before the workers start, so Global.HOST from config.xml is in place when
            // GetNewVersion and the token poll build their URLs.
            ReadconfigFromXmlFile();

            // DoWork runs off the UI thread, which is why every UI step inside update_and_check
            // goes through Invoke.
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                worker.DoWork += update_and_check;
                worker.RunWorkerAsync();
            }

            using (BackgroundWorker bworker = new BackgroundWorker())
            {
                bworker.DoWork += BindTaskAndSetUser;
                bworker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 和远程服务器保持心跳，并且发送客户端持有的用户信息
        /// </summary> 
        private void BindTaskAndSetUser(Object sender, DoWorkEventArgs e)
        {
            // Built lazily on the first rejected token and reused across passes of the loop below.
            Action notLoggedInAction = null;

            Thread.Sleep(100);
            // Invoke is synchronous, so the first server poll waits until ShowLoginIfNeeded
            // returns, which includes any time the login dialog stays open.
            if (this.InvokeRequired)
            {
                if (Form1.showLoginAction == null)
                {
                    Form1.showLoginAction = new Action(ShowLoginIfNeeded);
                }
                this.Invoke(Form1.showLoginAction);
            }

            // Has no exit condition; each pass makes at most one request and then sleeps five
            // seconds.
            while (true)
            {
                HttpContext hcContext = new HttpContext();
                try
                {
                    // Requests are skipped while there is no user or the token is empty, so after
                    // a rejection blanks the token, polling goes quiet until something sets a new
                    // one.
                    if (Global.User != null && !string.IsNullOrEmpty(Global.User.Token))
                    {
                        string strUrl = string.Format("{0}/User/getuserbytoken", Global.HOST);
                        string strPostData = string.Format("token={0}", Global.User.Token);

                        HttpHelper.Execute(hcContext, "POST", strUrl, null, strPostData, false);
                        using (StreamReader srReader = new StreamReader(hcContext.Response.GetResponseStream(), Encoding.UTF8))
                        {
                            String strResult = srReader.ReadToEnd();
                            // Anything but the exact body "1" counts as rejection. A reply of
                            // "1\n" or "0" clears the token and level. The message then appears
                            // once, because the next pass sees an empty token.
                            if (strResult != "1")
                            {
                                //忽略token
                                Global.User.Token = "";
                                Global.User.Level = 0;

                                if (lbluser.InvokeRequired)
                                {
                                    if (notLoggedInAction == null)
                                    {
                                        notLoggedInAction = new Action(SetNotLoggedIn);
                                    }
                                    lbluser.Invoke(notLoggedInAction);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    // A failing request or read is swallowed here; the loop still sleeps and tries
                    // again.
                    HttpHelper.Clear(hcContext);
                }

                Thread.Sleep(5000);
            }
        }

        private void update_and_check(Object sender, DoWorkEventArgs e)
        {
            // Runs before the update check and before the sniffer is created.
            ProxyHelper.Prepare();

            string version = GetNewVersion();
            if (version != null)
            {
                // Invoke blocks and ShowDialog is modal, so this worker waits for the update
                // dialog to close before hooking the window and starting the sniffer.
                this.Invoke(new Action(() =>
                {
                    FrmUpdate frmUpdate = new FrmUpdate();
                    frmUpdate.SetMsg(version);
                    frmUpdate.ShowDialog();
                }));
            }

            // The window hook is created only when Global.proxy is 0.
            if (Global.proxy == 0)
            {
                new WindowHook(this);
            }

            // Each captured Entity is handed to appManager.AddTask. The string/bool callback is
            // the same SkinHelper.ChangeUserPicture that FrmLogin receives.
            TrafficSniffer sniffer = new TrafficSniffer(new Action<Entity>(appManager.AddTask), new Action<string, bool>(SkinHelper.ChangeUserPicture));
            sniffer.Start();
        }

        /// <summary>
        /// The version the server offers when it differs from CURRENT_VERSION; null when the
        /// server gives none or the same.
        /// </summary>
        private static string GetNewVersion()
        {
            HttpContext hcContext = new HttpContext();
            HttpHelper.Execute(hcContext, "GET", string.Format("{0}/User/getversion", Global.HOST));
            try
            {
                using (StreamReader srReader = new StreamReader(hcContext.Response.GetResponseStream(), Encoding.UTF8))
                {
                    // Trim strips whitespace and line ends. A body of "2.2\r\n" becomes "2.2" and
                    // is returned unless CURRENT_VERSION is also "2.2".
                    string version = srReader.ReadToEnd().Trim();
                    return version == "" || version == Global.CURRENT_VERSION ? null : version;
                }
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                // Runs on every path out of the try, including both returns and the exception
                // case.
                HttpHelper.Clear(hcContext);
            }
        }

        private void clearAllToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Removes the certificates first, then calls ProxyHelper.Restore;
            // clearCertToolStripMenuItem performs only the first step.
            CertMaker.removeFiddlerGeneratedCerts(true);
            ProxyHelper.Restore();
        }

        private void exit_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        private void clearCertToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            CertMaker.removeFiddlerGeneratedCerts(true);
        }

        private static void ShowLoginIfNeeded()
        {
            // The login dialog appears only when None.dat, the saved login, exists. Otherwise the
            // user stays logged out.
            if (!File.Exists("None.dat"))
            {
                return;
            }

            // Shown modally with no owner passed; it gets the same picture callback as the
            // sniffer.
            FrmLogin frmLogin = new FrmLogin();
            frmLogin.ChangeUserPicture = new Action<string, bool>(SkinHelper.ChangeUserPicture);
            frmLogin.ShowInTaskbar = false;
            frmLogin.StartPosition = FormStartPosition.CenterParent;
            frmLogin.ShowDialog();
        }

        private void SetNotLoggedIn()
        {
            // Reached through lbluser.Invoke, so it runs on the UI thread. The modal box blocks
            // the polling thread until it is dismissed.
            lbluser.Text = "未登录";
            MessageBox.Show("登录已失效，请重新登录");
        }

        /// <summary>
        /// 从xml配置文件中读取配置
        /// </summary>
        private void ReadconfigFromXmlFile()
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                // A null resolver stops XmlDocument from fetching external DTDs or entities
                // referenced by config.xml.
                xd.XmlResolver = null;
                // This is a relative path, so it resolves against the current working directory,
                // not the executable's folder. The same applies to "None.dat".
                xd.Load("config.xml");

                XmlElement config = xd.DocumentElement;

                // Each lookup finds a direct child of the root element. A missing element yields
                // null, so InnerText throws and the catch ends reading. Fields assigned earlier
                // keep their new values. For example, with no TASKCOUNT element, SAVE_DIR through
                // AUTO_DOWNLOAD are set, while TASKCOUNT, THREADCOUNT and HOST are unchanged.
                XmlNode node = config.SelectSingleNode("SAVE_DIR");
                Global.SAVE_DIR = node.InnerText;

                node = config.SelectSingleNode("SNIFFE_CONTENT_M3U8");
                // A flag is true only for the exact text "1"; "true", "01" or " 1" all give false.
                Global.SNIFFE_CONTENT_M3U8 = node.InnerText == "1";

                Global.HasUrlM3u8 = config.SelectSingleNode("HasUrlM3u8").InnerText == "1";
                Global.HasUrlMp4 = config.SelectSingleNode("HasUrlMp4").InnerText == "1";
                Global.AUTORATEANDTIME = config.SelectSingleNode("AUTO_RATE_AND_TIME").InnerText == "1";
                Global.FILTER_MP2T = config.SelectSingleNode("FILTER_MP2T").InnerText == "1";

                node = config.SelectSingleNode("BASE64_KEY");
                Global.BASE64_KEY = node.InnerText == "1";

                node = config.SelectSingleNode("AUTO_DOWNLOAD");
                Global.AUTODOWNLOAD = node.InnerText == "1";

                node = config.SelectSingleNode("TASKCOUNT");
                // Convert.ToInt32 throws FormatException on empty or non-numeric text and
                // OverflowException past Int32 range. Either one ends reading the same way a
                // missing element does.
                Global.TASKCOUNT = Convert.ToInt32(node.InnerText);

                node = config.SelectSingleNode("THREADCOUNT");
                Global.THREADCOUNT = Convert.ToInt32(node.InnerText);

                // Read last, so a file without HOST keeps all the other values.
                Global.HOST = config.SelectSingleNode("HOST").InnerText;

            }catch(Exception){
                
            }
        }
    }
}
