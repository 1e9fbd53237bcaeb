using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fiddler;

namespace sellano
{
	public partial class FrmUpdate : Form
	{
		public FrmUpdate()
		{
			global::sellano.Startup.EnsureInitialized();
			OnCreated(this);
			this.InitializeComponent();
			base.FormClosing += new FormClosingEventHandler(this.FrmUpdate_FormClosing);
		}

		partial void OnCreated(FrmUpdate form);

		private static string GetString(int id)
		{
			return global::y.bs.dbk(id);
		}

		private void FrmUpdate_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the form by any means ends the whole process.
			FiddlerApplication.Shutdown();
			Environment.Exit(0);
		}

		public void SetMsg(string msg)
		{
			this.label_msg.Text = msg;
		}

		public List<Dictionary<string, string>> DownLoadList { get; set; }

		private void linkLabel_free_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FiddlerApplication.Shutdown();
			Environment.Exit(0);
		}

		private void linkLabel_pay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Stop the proxy before exiting, because Environment.Exit skips normal shutdown code
			// and FiddlerCore would not get a chance to undo its proxy setup.
			FiddlerApplication.Shutdown();
			string unzipPath = Path.Combine(Application.StartupPath, "unzip.exe");
			if (!File.Exists(unzipPath))
			{
				// Without the helper nothing is started; the process just quits.
				MessageBox.Show("缺少解压程序，请重新更新");
				Environment.Exit(0);
				return;
			}
			string fileName = Path.GetFileName(Application.ExecutablePath);
			string url = string.Format("http://{0}", Global.HOST);
			string arguments = string.Format("{0} {1}", fileName, url);
			Process.Start(unzipPath, arguments);
			// Exit at once without waiting for the helper.
			Environment.Exit(0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.linkLabel_pay = new LinkLabel();
			this.linkLabel_free = new LinkLabel();
			this.label_ok = new Label();
			this.label_msg = new Label();
			this.SuspendLayout();
			this.linkLabel_pay.AutoSize = true;
			this.linkLabel_pay.Font = new Font(GetString(776), 12f, FontStyle.Regular, GraphicsUnit.Point, 136);
			this.linkLabel_pay.Location = new Point(141, 80);
			this.linkLabel_pay.Name = GetString(796);
			this.linkLabel_pay.Size = new Size(40, 16);
			this.linkLabel_pay.TabIndex = 0;
			this.linkLabel_pay.TabStop = true;
			this.linkLabel_pay.Text = GetString(820);
			this.linkLabel_pay.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_pay_LinkClicked);
			this.linkLabel_free.AutoSize = true;
			this.linkLabel_free.Font = new Font(GetString(776), 12f, FontStyle.Regular, GraphicsUnit.Point, 136);
			this.linkLabel_free.Location = new Point(196, 80);
			this.linkLabel_free.Name = GetString(828);
			this.linkLabel_free.Size = new Size(40, 16);
			this.linkLabel_free.TabIndex = 0;
			this.linkLabel_free.TabStop = true;
			this.linkLabel_free.Text = GetString(852);
			this.linkLabel_free.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_free_LinkClicked);
			this.label_ok.AutoSize = true;
			this.label_ok.Font = new Font(GetString(776), 12f, FontStyle.Regular, GraphicsUnit.Point, 136);
			this.label_ok.Location = new Point(80, 41);
			this.label_ok.Name = GetString(860);
			this.label_ok.Size = new Size(248, 16);
			this.label_ok.TabIndex = 1;
			this.label_ok.Text = GetString(876);
			this.label_msg.AutoSize = true;
			this.label_msg.Font = new Font(GetString(776), 12f, FontStyle.Regular, GraphicsUnit.Point, 136);
			this.label_msg.Location = new Point(95, 123);
			this.label_msg.Name = GetString(910);
			this.label_msg.Size = new Size(0, 16);
			this.label_msg.TabIndex = 2;
			this.label_msg.TextAlign = ContentAlignment.MiddleCenter;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(379, 164);
			this.Controls.Add(this.label_msg);
			this.Controls.Add(this.label_ok);
			this.Controls.Add(this.linkLabel_free);
			this.Controls.Add(this.linkLabel_pay);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = GetString(928);
			this.Text = GetString(928);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private IContainer components;

		private LinkLabel linkLabel_free;

		private LinkLabel linkLabel_pay;

		private Label label_ok;

		private Label label_msg;
	}
}
