/*
 * Shows a fixed tool window of three bold labels, each above a borderless, read-only multiline
 * text box, with every font, control name and caption fetched by numeric id through GetString.
 */
namespace sellano
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Frm_UpdateAddress : Form
    {
        private HttpContext http;
        private IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private TextBox textBox2;
        private Label label3;
        private TextBox textBox3;

        public Frm_UpdateAddress()
        {
            this.http = new HttpContext();
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static string GetString(int id)
        {
            return y.bs.dbk(id);
        }

        /// <summary>
        /// Layout stays suspended until all six controls are configured and added, so it runs once.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.textBox2 = new TextBox();
            this.label3 = new Label();
            this.textBox3 = new TextBox();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Font = new Font(GetString(776), 12f, FontStyle.Bold, GraphicsUnit.Point, 0x88);
            this.label1.Location = new Point(13, 13);
            this.label1.Name = GetString(860);
            this.label1.Size = new Size(161, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = GetString(5438);
            this.label1.TextAlign = ContentAlignment.MiddleCenter;

            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font(GetString(776), 12f, FontStyle.Regular, GraphicsUnit.Point, 0x88);
            this.textBox1.Location = new Point(15, 42);
            this.textBox1.Multiline = true;
            this.textBox1.Name = GetString(5460);
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(717, 35);
            this.textBox1.TabIndex = 24;
            this.textBox1.Text = GetString(5480);

            this.label2.AutoSize = true;
            this.label2.Font = new Font(GetString(776), 12f, FontStyle.Bold, GraphicsUnit.Point, 0x88);
            this.label2.Location = new Point(13, 89);
            this.label2.Name = GetString(1558);
            this.label2.Size = new Size(161, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = GetString(5608);
            this.label2.TextAlign = ContentAlignment.MiddleCenter;

            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Font = new Font(GetString(776), 12f, FontStyle.Regular, GraphicsUnit.Point, 0x88);
            this.textBox2.Location = new Point(16, 122);
            this.textBox2.Multiline = true;
            this.textBox2.Name = GetString(5630);
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new Size(717, 44);
            this.textBox2.TabIndex = 24;
            this.textBox2.Text = GetString(5650);

            this.label3.AutoSize = true;
            this.label3.Font = new Font(GetString(776), 12f, FontStyle.Bold, GraphicsUnit.Point, 0x88);
            this.label3.Location = new Point(12, 169);
            this.label3.Name = GetString(3628);
            this.label3.Size = new Size(93, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = GetString(5752);
            this.label3.TextAlign = ContentAlignment.MiddleCenter;

            this.textBox3.BorderStyle = BorderStyle.None;
            this.textBox3.Font = new Font(GetString(776), 12f, FontStyle.Regular, GraphicsUnit.Point, 0x88);
            this.textBox3.Location = new Point(14, 202);
            this.textBox3.Multiline = true;
            this.textBox3.Name = GetString(5766);
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new Size(717, 37);
            this.textBox3.TabIndex = 24;
            this.textBox3.Text = GetString(3238);

            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(744, 242);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = GetString(5786);
            this.Text = GetString(5824);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
