/*
 * A fixed-size tool window shows a long, scrollable column of labels, images and a read-only text
 * box, all built in InitializeComponent; on load it scrolls that panel to its bottom and clears
 * the text box selection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace sellano
{
    public class FrmUse : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnl_用户协议;
        private PictureBox pic_顶部;
        private Label lb_文本1;
        private Label lb_文本2;
        private Label lb_文本3;
        private Label lb_标题;
        private Label lb顶部;
        private PictureBox pic_本草原片;
        private Label lb_需求声明;
        private TextBox textBox1;
        private Label lb_免责声明;
        private PictureBox pic_签名;
        private Label 责任人签名;
        private Label lb_签名1;
        private Label lb_签名2;
        private Label lb_文本4;

        public  FrmUse()
        {
            InitializeComponent();
        }

        private  void FrmUse_Load( object sender,  EventArgs e)
        {
            // Setting Value to Maximum scrolls the auto-scrolling panel to its lowest content, the
            // signature image placed at y 1307.
            pnl_用户协议.VerticalScroll.Value = pnl_用户协议.VerticalScroll.Maximum;
            // A zero-length selection at position 0 leaves no text in the read-only box shown as
            // selected.
            textBox1.SelectionStart = 0;
            textBox1.SelectionLength = 0;
        }

        protected override void Dispose( bool disposing)
        {
            // InitializeComponent never assigns components, so it can still be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended and the picture boxes stay in BeginInit until every property is
        /// set, so layout runs once at the end.
        /// </summary>
        private  void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUse));
            this.pnl_用户协议 = new Panel();
            this.lb_文本2 = new Label();
            this.lb_签名2 = new Label();
            this.lb_签名1 = new Label();
            this.pic_签名 = new PictureBox();
            this.lb_标题 = new Label();
            this.lb_文本3 = new Label();
            this.textBox1 = new TextBox();
            this.责任人签名 = new Label();
            this.pic_顶部 = new PictureBox();
            this.lb_需求声明 = new Label();
            this.pic_本草原片 = new PictureBox();
            this.lb_免责声明 = new Label();
            this.lb_文本1 = new Label();
            this.lb_文本4 = new Label();
            this.lb顶部 = new Label();
            this.pnl_用户协议.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( this.pic_签名)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( this.pic_顶部)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( this.pic_本草原片)).BeginInit();
            this.SuspendLayout();
            this.pnl_用户协议.AutoScroll = true;
            this.pnl_用户协议.Controls.Add(this.lb_文本2);
            this.pnl_用户协议.Controls.Add(this.lb_签名2);
            this.pnl_用户协议.Controls.Add(this.lb_签名1);
            this.pnl_用户协议.Controls.Add(this.pic_签名);
            this.pnl_用户协议.Controls.Add(this.lb_标题);
            this.pnl_用户协议.Controls.Add(this.lb_文本3);
            this.pnl_用户协议.Controls.Add(this.textBox1);
            this.pnl_用户协议.Controls.Add(this.责任人签名);
            this.pnl_用户协议.Controls.Add(this.pic_顶部);
            this.pnl_用户协议.Controls.Add(this.lb_需求声明);
            this.pnl_用户协议.Controls.Add(this.pic_本草原片);
            this.pnl_用户协议.Controls.Add(this.lb_免责声明);
            this.pnl_用户协议.Controls.Add(this.lb_文本1);
            this.pnl_用户协议.Controls.Add(this.lb_文本4);
            this.pnl_用户协议.Controls.Add(this.lb顶部);
            this.pnl_用户协议.Location = new Point(12, 2);
            this.pnl_用户协议.Name = "pnl_用户协议";
            this.pnl_用户协议.Size = new Size(554, 461);
            this.pnl_用户协议.TabIndex = 0;
            this.lb_文本2.AutoSize = true;
            this.lb_文本2.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.lb_文本2.ForeColor = Color.Red;
            this.lb_文本2.Location = new Point(82, 1221);
            this.lb_文本2.Name = "lb_文本2";
            this.lb_文本2.Size = new Size(382, 16);
            this.lb_文本2.TabIndex = 30;
            this.lb_文本2.Text = "1、本草原工具仅供学习研究使用，请勿传播或用于非法目的。";
            this.lb_签名2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.lb_签名2.Location = new Point(20, 41);
            this.lb_签名2.Name = "lb_签名2";
            this.lb_签名2.Size = new Size(495, 53);
            this.lb_签名2.TabIndex = 29;
            this.lb_签名2.Text = "本草原工具作者: 青木小筑";
            this.lb_签名1.AutoSize = true;
            this.lb_签名1.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.lb_签名1.ForeColor = Color.Red;
            this.lb_签名1.Location = new  Point(167, 1288);
            this.lb_签名1.Name = "lb_签名1";
            this.lb_签名1.Size = new Size(212, 16);
            this.lb_签名1.TabIndex = 28;
            this.lb_签名1.Text = "责任人签名:";
            this.pic_签名.Image = ((Image)(resources.GetObject("pic_签名.Image")));
            this.pic_签名.Location = new Point(35, 1307);
            this.pic_签名.Name = "pic_签名";
            this.pic_签名.Size = new Size(487, 291);
            this.pic_签名.TabIndex = 27;
            this.pic_签名.TabStop = false;
            this.lb_标题.AutoSize = true;
            this.lb_标题.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.lb_标题.ForeColor = Color.Red;
            this.lb_标题.Location = new Point(192, 1252);
            this.lb_标题.Name = "lb_标题";
            this.lb_标题.Size = new Size(124, 27);
            this.lb_标题.TabIndex = 26;
            this.lb_标题.Text = "本子原片-无敌版草原工具";
            this.lb_文本3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.lb_文本3.Location = new Point(17, 1188);
            this.lb_文本3.Name = "lb_文本3";
            this.lb_文本3.Size = new Size(505, 59);
            this.lb_文本3.TabIndex = 24;
            this.lb_文本3.Text = "本草原工具由晨风工坊开发，该工具基于Fiddler 构架，本人仅维护源代码及完成最终呈现，且仅供学习研究使用，请勿传播或用于非法目的，"
                +"且任何因使用本工具造成的问题本人概不负责。如涉及侵权，请联系本人删除。";
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.textBox1.Location = new Point(20, 1127);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(502, 62);
            this.textBox1.TabIndex = 23;
            this.textBox1.Text = "首先本草原工具仅供学习研究使用，请勿传播或用于非法目的";
            this.责任人签名.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.责任人签名.Location = new Point(17, 1084);
            this.责任人签名.Name = "责任人签名";
            this.责任人签名.Size = new Size(505, 36);
            this.责任人签名.TabIndex = 22;
            this.责任人签名.Text = "1、本草原工具仅供学习研究使用，请勿传播或用于非法目的 \r\n2、任何因使用本工具造成的问题本人概不负责。如涉";
            this.pic_顶部.Image = ((Image)(resources.GetObject("pic_顶部.Image")));
            this.pic_顶部.Location = new Point(20, 648);
            this.pic_顶部.Name = "pic_顶部";
            this.pic_顶部.Size = new Size(520, 420);
            this.pic_顶部.TabIndex = 21;
            this.pic_顶部.TabStop = false;
            this.lb_需求声明.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.lb_需求声明.Location = new Point(17, 560);
            this.lb_需求声明.Name = "lb_需求声明";
            this.lb_需求声明.Size = new Size(505, 94);
            this.lb_需求声明.TabIndex = 20;
            this.lb_需求声明.Text = "1、关于模拟器上的证书，手机mumu等手机模拟器板块上没有解决，请大家酌情使用。"
                +"电脑模拟器板块我试过，但是夜神模拟器解决不了，我就换成了阿里云模拟器大概66块搞定。";
            this.pic_本草原片.Image = ((Image)(resources.GetObject("pic_本草原片.Image")));
            this.pic_本草原片.Location = new Point(20, 120);
            this.pic_本草原片.Name = "pic_本草原片";
            this.pic_本草原片.Size = new Size(521, 425);
            this.pic_本草原片.TabIndex = 16;
            this.pic_本草原片.TabStop = false;
            this.lb_免责声明.AutoSize = true;
            this.lb_免责声明.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.lb_免责声明.Location = new  Point(17, 96);
            this.lb_免责声明.Name = "lb_免责声明";
            this.lb_免责声明.Size = new Size(498, 16);
            this.lb_免责声明.TabIndex = 15;
            this.lb_免责声明.Text = "因为使用本工具所造成的问题本人概不负责。如涉及侵权，请联系本人删除。";
            this.lb_文本1.AutoSize = true;
            this.lb_文本1.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.lb_文本1.ForeColor = Color.Red;
            this.lb_文本1.Location = new Point(186, 3);
            this.lb_文本1.Name = "lb_文本1";
            this.lb_文本1.Size = new Size(124, 27);
            this.lb_文本1.TabIndex = 14;
            this.lb_文本1.Text = "关乎用户协议";
            this.lb_文本4.AutoSize = true;
            this.lb_文本4.Location = new Point(16, -99);
            this.lb_文本4.Name = "lb_文本4";
            this.lb_文本4.Size = new Size(372, 12);
            this.lb_文本4.TabIndex = 13;
            this.lb_文本4.Text = "因为使用本工具所造成的问题本人概不负责。如涉及侵权，请联系本人删除。";
            this.lb顶部.AutoSize = true;
            this.lb顶部.Font = new Font("微软雅黑", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.lb顶部.ForeColor = Color.Red;
            this.lb顶部.Location = new Point(184, -150);
            this.lb顶部.Name = "lb顶部";
            this.lb顶部.Size = new Size(124, 27);
            this.lb顶部.TabIndex = 12;
            this.lb顶部.Text = "关乎用户协议";
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(578, 492);
            this.Controls.Add(this.pnl_用户协议);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmUse";
            this.Text = "用户协议";
            this.Load += new EventHandler(this.FrmUse_Load);
            this.pnl_用户协议.ResumeLayout(false);
            this.pnl_用户协议.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)( this.pic_签名)).EndInit();
            ((System.ComponentModel.ISupportInitialize)( this.pic_顶部)).EndInit();
            ((System.ComponentModel.ISupportInitialize)( this.pic_本草原片)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
