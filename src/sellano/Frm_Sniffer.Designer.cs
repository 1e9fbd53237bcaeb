namespace sellano
{
    partial class Frm_Sniffer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_new_base64 = new System.Windows.Forms.CheckBox();
            this.cb_autorate = new System.Windows.Forms.CheckBox();
            this.cb_mp4 = new System.Windows.Forms.CheckBox();
            this.cb_m3u8 = new System.Windows.Forms.CheckBox();
            this.cb_autodown = new System.Windows.Forms.CheckBox();
            this.cb_ts = new System.Windows.Forms.CheckBox();
            this.lab_spend = new System.Windows.Forms.Label();
            this.cb_max_threads = new System.Windows.Forms.ComboBox();
            this.lab_threads = new System.Windows.Forms.Label();
            this.cb_max_task = new System.Windows.Forms.ComboBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb
            // 
            this.cb.AutoSize = true;
            this.cb.Checked = true;
            this.cb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb.Location = new System.Drawing.Point(6, 21);
            this.cb.Name = "cb";
            this.cb.Size = new System.Drawing.Size(108, 16);
            this.cb.TabIndex = 0;
            this.cb.Text = "自动嗅探视频";
            this.cb.UseVisualStyleBackColor = true;
            this.cb.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cb_ts);
            this.groupBox2.Controls.Add(this.cb_autorate);
            this.groupBox2.Controls.Add(this.cb_mp4);
            this.groupBox2.Controls.Add(this.cb_m3u8);
            this.groupBox2.Controls.Add(this.cb);
            this.groupBox2.Location = new System.Drawing.Point(5, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(500, 119);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "嗅探";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_spend);
            this.groupBox1.Controls.Add(this.cb_max_threads);
            this.groupBox1.Controls.Add(this.lab_threads);
            this.groupBox1.Controls.Add(this.cb_max_task);
            this.groupBox1.Controls.Add(this.cb_autodown);
            this.groupBox1.Controls.Add(this.cb_new_base64);
            this.groupBox1.Location = new System.Drawing.Point(5, 134);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(492, 155);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "to下载";
            // 
            // cb_new_base64
            // 
            this.cb_new_base64.AutoSize = true;
            this.cb_new_base64.Location = new System.Drawing.Point(8, 22);
            this.cb_new_base64.Name = "cb_new_base64";
            this.cb_new_base64.Size = new System.Drawing.Size(126, 16);
            this.cb_new_base64.TabIndex = 0;
            this.cb_new_base64.Text = "自动抓取base64key";
            this.cb_new_base64.UseVisualStyleBackColor = true;
            this.cb_new_base64.CheckedChanged += new System.EventHandler(this.cb_new_base64_CheckedChanged);
            // 
            // cb_autorate
            // 
            this.cb_autorate.AutoSize = true;
            this.cb_autorate.Checked = true;
            this.cb_autorate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_autorate.Location = new System.Drawing.Point(8, 89);
            this.cb_autorate.Name = "cb_autorate";
            this.cb_autorate.Size = new System.Drawing.Size(120, 16);
            this.cb_autorate.TabIndex = 6;
            this.cb_autorate.Text = "智能计算时差";
            this.cb_autorate.UseVisualStyleBackColor = true;
            this.cb_autorate.CheckedChanged += new System.EventHandler(this.cb_autorate_CheckedChanged);
            // 
            // cb_mp4
            // 
            this.cb_mp4.AutoSize = true;
            this.cb_mp4.Location = new System.Drawing.Point(259, 22);
            this.cb_mp4.Name = "cb_mp4";
            this.cb_mp4.Size = new System.Drawing.Size(96, 16);
            this.cb_mp4.TabIndex = 5;
            this.cb_mp4.Text = "优先选择mp4";
            this.cb_mp4.UseVisualStyleBackColor = true;
            this.cb_mp4.CheckedChanged += new System.EventHandler(this.cb_mp4_CheckedChanged);
            // 
            // cb_m3u8
            // 
            this.cb_m3u8.AutoSize = true;
            this.cb_m3u8.Location = new System.Drawing.Point(141, 22);
            this.cb_m3u8.Name = "cb_m3u8";
            this.cb_m3u8.Size = new System.Drawing.Size(102, 16);
            this.cb_m3u8.TabIndex = 5;
            this.cb_m3u8.Text = "优先选择m3u8";
            this.cb_m3u8.UseVisualStyleBackColor = true;
            this.cb_m3u8.CheckedChanged += new System.EventHandler(this.cb_m3u8_CheckedChanged);
            // 
            // cb_autodown
            // 
            this.cb_autodown.AutoSize = true;
            this.cb_autodown.Location = new System.Drawing.Point(7, 53);
            this.cb_autodown.Name = "cb_autodown";
            this.cb_autodown.Size = new System.Drawing.Size(72, 16);
            this.cb_autodown.TabIndex = 1;
            this.cb_autodown.Text = "解析后自动下载";
            this.cb_autodown.UseVisualStyleBackColor = true;
            this.cb_autodown.CheckedChanged += new System.EventHandler(this.cb_autodown_CheckedChanged);
            // 
            // cb_ts
            // 
            this.cb_ts.AutoSize = true;
            this.cb_ts.Location = new System.Drawing.Point(8, 55);
            this.cb_ts.Name = "cb_ts";
            this.cb_ts.Size = new System.Drawing.Size(108, 16);
            this.cb_ts.TabIndex = 7;
            this.cb_ts.Text = "过滤ts";
            this.cb_ts.UseVisualStyleBackColor = true;
            this.cb_ts.CheckedChanged += new System.EventHandler(this.cb_ts_CheckedChanged);
            // 
            // lab_spend
            // 
            this.lab_spend.AutoSize = true;
            this.lab_spend.Location = new System.Drawing.Point(4, 126);
            this.lab_spend.Name = "lab_spend";
            this.lab_spend.Size = new System.Drawing.Size(101, 12);
            this.lab_spend.TabIndex = 3;
            this.lab_spend.Text = "最大任务并行数";
            // 
            // cb_max_threads
            // 
            this.cb_max_threads.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_max_threads.FormattingEnabled = true;
            this.cb_max_threads.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cb_max_threads.Location = new System.Drawing.Point(111, 123);
            this.cb_max_threads.Name = "cb_max_threads";
            this.cb_max_threads.Size = new System.Drawing.Size(121, 20);
            this.cb_max_threads.TabIndex = 2;
            this.cb_max_threads.SelectedIndexChanged += new System.EventHandler(this.cb_max_threads_SelectedIndexChanged);
            // 
            // lab_threads
            // 
            this.lab_threads.AutoSize = true;
            this.lab_threads.Location = new System.Drawing.Point(4, 91);
            this.lab_threads.Name = "lab_threads";
            this.lab_threads.Size = new System.Drawing.Size(101, 12);
            this.lab_threads.TabIndex = 3;
            this.lab_threads.Text = "最大进度条并行数";
            // 
            // cb_max_task
            // 
            this.cb_max_task.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_max_task.FormattingEnabled = true;
            this.cb_max_task.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.cb_max_task.Location = new System.Drawing.Point(111, 88);
            this.cb_max_task.Name = "cb_max_task";
            this.cb_max_task.Size = new System.Drawing.Size(121, 20);
            this.cb_max_task.TabIndex = 2;
            this.cb_max_task.SelectedIndexChanged += new System.EventHandler(this.cb_max_task_SelectedIndexChanged);
            // 
            // Frm_Sniffer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 301);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Frm_Sniffer";
            this.Text = "嗅探设置";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox cb;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cb_new_base64;
        private System.Windows.Forms.CheckBox cb_autorate;
        private System.Windows.Forms.CheckBox cb_mp4;
        private System.Windows.Forms.CheckBox cb_m3u8;
        private System.Windows.Forms.CheckBox cb_autodown;
        private System.Windows.Forms.CheckBox cb_ts;
        private System.Windows.Forms.Label lab_spend;
        private System.Windows.Forms.ComboBox cb_max_threads;
        private System.Windows.Forms.Label lab_threads;
        private System.Windows.Forms.ComboBox cb_max_task;
    }
}
