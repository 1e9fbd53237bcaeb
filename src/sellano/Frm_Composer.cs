/*
 * Shows a captured request and its response from an Entity in a borderless window, lets the user
 * edit and resend the request, and filters the response text with regular expressions. SetEntity
 * has to be called before the form loads, because OnLoaded is the only caller of ShowEntity.
 * ShowEntity then fills the fields on the UI thread after a short delay. btnSubmit_Click parses
 * the headers box into a dictionary and builds a new Entity. It sends that Entity through
 * HttpHelper on a BackgroundWorker and writes the response back with Invoke. entityResponse keeps
 * the last shown response, so Restore can undo the unescape and extraction actions that overwrite
 * the result box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Fiddler;
using System.Text;
using System.Text.RegularExpressions;
using sellano;
using sellano.utils;

namespace sellano
{
    public class Frm_Composer : Form
    {
        /// <summary>
        /// Cursor offset inside plMain at the last left press. The panel fills the borderless form
        /// from 0,0, so this offset is also the cursor's offset from the form's corner while
        /// dragging.
        /// </summary>
        private Point mouseCurrentXY;
        /// <summary>
        /// Set only by SetEntity. If it is still null at load, no fields are filled and the text
        /// box shortcuts stay off.
        /// </summary>
        private sellano.entity.Entity entity;
        /// <summary>
        /// Snapshot of the response text as last shown by ShowEntity or the send worker.
        /// tsmiRestore_Click puts it back into the result box.
        /// </summary>
        private string entityResponse;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel plMain;
        private System.Windows.Forms.Label lblHeaders;
        private System.Windows.Forms.Label lblPostdata;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.TextBox tbPostdata;
        private System.Windows.Forms.TextBox tbMapping;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.TextBox tbURL;
        private System.Windows.Forms.ComboBox cbMethod;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.ContextMenuStrip cmsResult;
        private System.Windows.Forms.ToolStripMenuItem tsmiRestore;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnescape;
        private System.Windows.Forms.GroupBox gbRule;
        private System.Windows.Forms.TextBox tbRule;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.RadioButton rbRule2;
        private System.Windows.Forms.RadioButton rbRule1;
        private System.Windows.Forms.TextBox tbRetResult;

        /// <summary>
        /// With FormBorderStyle None there is no title bar, so the picClose click and the panel
        /// drag handlers stand in for closing and moving the window.
        /// </summary>
        public Frm_Composer()
        {
            InitializeComponent();
            entityResponse = "";
            Load += OnLoaded;
            picClose.Click += btnClose_Click;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            plMain.MouseDown += new MouseEventHandler(mouse_Down);
            plMain.MouseMove += new MouseEventHandler(mouse_Move);
            mouseCurrentXY = new System.Drawing.Point();
        }

        void mouse_Down(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseCurrentXY.X = e.X;
                mouseCurrentXY.Y = e.Y;
            }
        }
        /// <summary>
        /// Moves the form so the pressed point stays under the cursor. For example, a press at
        /// panel point (20,10) with the cursor at screen (500,300) puts the form at (480,290).
        /// </summary>
        void mouse_Move(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point location = System.Windows.Forms.Control.MousePosition;
                location.Offset(-mouseCurrentXY.X, -mouseCurrentXY.Y);
                Location = location;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Formclosing事件
        /// </summary>
        private void Form_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Copy and paste shortcuts in the four text boxes are turned on only when an entity is
        /// present and the user's Level is above zero. Otherwise they are all turned off.
        /// </summary>
        private void OnLoaded(object sender, EventArgs e)
        {
            //综合设置重发器
            if (this.entity != null && Global.User != null && Global.User.Level > 0)
            {
                tbURL.ShortcutsEnabled = true;
                tbMapping.ShortcutsEnabled = true;
                tbPostdata.ShortcutsEnabled = true;
                tbRetResult.ShortcutsEnabled = true;
            }
            else
            {
                tbURL.ShortcutsEnabled = false;
                tbMapping.ShortcutsEnabled = false;
                tbPostdata.ShortcutsEnabled = false;
                tbRetResult.ShortcutsEnabled = false;
            }
            // This is subscribed before ShowEntity runs. Setting the method text there can select a
            // list item and fire this handler, so the body box state follows the loaded method.
            cbMethod.SelectedIndexChanged += new EventHandler(cbMethod_SelectedIndexChanged);

            ShowEntity();
        }

        /// <summary>
        /// A background thread sleeps 50 ms, then marshals everything onto the UI thread through
        /// tbRetResult.Invoke, so every control write happens inside that delegate. The surrounding
        /// try covers only the creation and start of the thread.
        /// </summary>
        void ShowEntity()
        {
            try
            {
                //如果有数据
                if (entity != null)
                {
                    Thread t = new Thread((ThreadStart)delegate
                    {
                        Thread.Sleep(50);

                        tbRetResult.Invoke(new Action(delegate
                        {
                            cbMethod.Text = entity.Method;
                            tbURL.Text = entity.URL;

                            StringBuilder sb = new StringBuilder();
                            if (entity.Headers != null)
                            {
                                foreach (var item in entity.Headers)
                                {
                                    // Each header becomes one formatted line with the key as
                                    // argument 0 and the value as argument 1. btnSubmit_Click
                                    // reads these lines back by splitting each on a separator.
                                    sb.AppendFormat(y.bs.dbk(12674), item.Key, item.Value);
                                }
                                tbMapping.Text = sb.ToString();
                            }

                            //post 提交方式
                            if (entity.Method != null && entity.Method.Trim().ToLower() == y.bs.dbk(12696) && entity.PostData.Length > 0)
                            {
                                tbPostdata.Text = entity.Encoding.GetString(entity.PostData);
                            }

                            if (entity.Body != null)
                            {
                                // The body is decoded, one pattern is removed, and another is
                                // replaced. The same two replacements are applied after a send and
                                // after unescaping, so the result box is normalised the same way
                                // in each case.
                                string body = Regex.Replace(entity.Encoding.GetString(entity.Body), y.bs.dbk(11948), "");
                                body = Regex.Replace(body, y.bs.dbk(11942), y.bs.dbk(11934));
                                tbRetResult.Text = body;
                            }
                            else
                            {
                                // The placeholder used when there is no body. ShowNoContent shows
                                // the same text.
                                tbRetResult.Text = y.bs.dbk(12708);
                            }
                            entityResponse = tbRetResult.Text;
                        }));
                    });
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The body box is enabled only when the trimmed method text equals the second item of
        /// cbMethod's list. This comparison is case-sensitive, unlike the lower-cased check in
        /// ShowEntity.
        /// </summary>
        private void cbMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbMethod.Text.Trim() == y.bs.dbk(7788))
            {
                tbPostdata.Enabled = true;
            }
            else
            {
                tbPostdata.Enabled = false;
            }
        }

        /// <summary>
        /// Only stores the reference. It has an effect only if called before Load, since OnLoaded
        /// reads the entity once.
        /// </summary>
        public void SetEntity(sellano.entity.Entity entity)
        {
            this.entity = entity;
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                string url = tbURL.Text.Trim();
                string method = cbMethod.Text.Trim();
                string reqBody = tbPostdata.Text.Trim();
                string reqHeaders = tbMapping.Text.Trim();
                //自定义发送内容，组装
                string[] lines = reqHeaders.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Dictionary<string, string> mapping = null;
                if (lines.Length > 0)
                {
                    mapping = new Dictionary<string, string>();
                    foreach (string l in lines)
                    {
                        // Empty parts are removed, so a line needs two non-empty parts to count.
                        // The value is the rest of the line, separators included.
                        string[] strs = l.Split(new string[] { y.bs.dbk(3392) }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if (strs.Length >= 2)
                        {
                            string key = strs[0];
                            string val = strs[1];
                            // A repeated key keeps the value from its last line. Keys and values
                            // are not trimmed, so spaces around the separator stay part of them.
                            if (!mapping.ContainsKey(key))
                            {
                                mapping.Add(key, val);
                            }
                            else
                            {
                                mapping[key] = val;
                            }
                        }
                    }
                }
                // Validation runs after header parsing. An empty URL or method shows a message and
                // returns before any request is built.
                if (string.IsNullOrEmpty(url))
                {
                    MessageBox.Show(y.bs.dbk(11868));
                    return;
                }
                if (string.IsNullOrEmpty(method))
                {
                    MessageBox.Show(y.bs.dbk(11884));
                    return;
                }
                //模拟发送请求
                {
                    sellano.entity.Entity requestEntity = new sellano.entity.Entity();
                    requestEntity.URL = url;
                    requestEntity.Method = method;
                    // The body is encoded as UTF-8 here and decoded as UTF-8 again in DoWork, so
                    // HttpHelper receives the same text as reqBody, whatever encoding the captured
                    // entity used.
                    requestEntity.PostData = Encoding.UTF8.GetBytes(reqBody);
                    requestEntity.Headers = mapping;

                    using (BackgroundWorker bw = new BackgroundWorker())
                    {
                        bw.DoWork += (o, evt) =>
                        {
                            // Each send gets its own HttpContext. The finally block clears it
                            // whether the request succeeds or throws.
                            HttpContext ctx = new HttpContext();

                            try
                            {
                                sellano.entity.Entity entity = (sellano.entity.Entity)evt.Argument;

                                HttpHelper.Execute(ctx, entity.Method, entity.URL, entity.Headers, Encoding.UTF8.GetString(entity.PostData), true);
                                string contentType = ctx.Response.Headers[y.bs.dbk(11906)];
                                string contentLength = ctx.Response.Headers[y.bs.dbk(3454)];
                                long size = -1;
                                if (!string.IsNullOrEmpty(contentType))
                                {
                                    // Lower-cases the type and drops any parameters after the
                                    // first ';'. For example, "Text/HTML; charset=UTF-8" becomes
                                    // "text/html".
                                    contentType = contentType.ToLower();
                                    string[] arrs = contentType.Split(';');
                                    contentType = arrs[0];
                                }
                                if (!string.IsNullOrEmpty(contentLength))
                                {
                                    size = Convert.ToInt64(contentLength);
                                }
                                // Video types, and declared lengths of 5242880 bytes (5 × 1024 ×
                                // 1024) or more, are not read; the placeholder is shown instead.
                                // When the length header is absent, size stays -1 and never
                                // triggers this branch. A non-numeric length throws into the empty
                                // catch, and the box keeps its old text.
                                if (Mime.IsVideo(contentType) || size >= 5242880)
                                {
                                    this.tbRetResult.Invoke(new Action(ShowNoContent));
                                }
                                else
                                {
                                    // Invoke waits for the delegate to finish. The reader is
                                    // therefore still open when ReadToEnd runs on the UI thread,
                                    // and the using block disposes it only afterwards.
                                    using (System.IO.StreamReader reader = new System.IO.StreamReader(ctx.Response.GetResponseStream(), Encoding.UTF8))
                                    {
                                        this.tbRetResult.Invoke(new Action(delegate
                                        {
                                            string output = reader.ReadToEnd();
                                            output = Regex.Replace(output, y.bs.dbk(11948), "");
                                            output = Regex.Replace(output, y.bs.dbk(11942), y.bs.dbk(11934));
                                            this.tbRetResult.Text = output;
                                        }));
                                    }
                                }

                                entityResponse = tbRetResult.Text;
                            }
                            catch
                            {

                            }
                            finally
                            {
                                HttpHelper.Clear(ctx);
                            }

                        };
                        // requestEntity travels as the worker argument and is cast back inside
                        // DoWork.
                        bw.RunWorkerAsync(requestEntity);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called through Invoke from the worker, so the text is set on the UI thread.
        /// </summary>
        private void ShowNoContent()
        {
            tbRetResult.Text = y.bs.dbk(12708);
        }

        /// <summary>
        /// Users without a Level above zero get Global.NO_POWER on the clipboard instead of the
        /// selection.
        /// </summary>
        private void tsmiCopy_Click(object sender, EventArgs e)
        {

            if (Global.User == null || Global.User.Level <= 0)
            {
                Clipboard.SetDataObject(Global.NO_POWER);
                return;
            }
            string url = tbRetResult.SelectedText;
            // Applies the display replacement in reverse, using the replacement string as the
            // pattern and the original pattern as the replacement. An empty selection copies
            // nothing.
            url = Regex.Replace(url, y.bs.dbk(11934), y.bs.dbk(11942));

            if (!string.IsNullOrEmpty(url))
            {
                Clipboard.SetDataObject(url);
            }
        }

        private void tsmiUnescape_Click(object sender, EventArgs e)
        {
            try
            {
                string url = Regex.Unescape(tbRetResult.Text);
                url = Regex.Replace(url, y.bs.dbk(11948), "");
                url = Regex.Replace(url, y.bs.dbk(11942), y.bs.dbk(11934));
                tbRetResult.Text = url;
            }
            catch (ArgumentException)
            {
                // Text with an escape that Unescape rejects stays as it is.
            }
        }
        private void tsmiRestore_Click(object sender, EventArgs e)
        {
            tbRetResult.Text = entityResponse;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            try
            {
                // Each match is written on its own line. An empty pattern matches at every
                // position, so the output is only newlines rather than the no-match message. An
                // invalid pattern throws, and the catch shows a fixed message.
                string reg = tbRule.Text ?? "";
                MatchCollection mc = Regex.Matches(tbRetResult.Text, reg);

                StringBuilder sb = new StringBuilder();
                foreach (Match item in mc)
                {
                    sb.AppendLine(item.Value);
                }

                string str = sb.ToString();
                if (string.IsNullOrEmpty(str))
                {
                    tbRetResult.Text = y.bs.dbk(11954);
                }
                else
                {
                    tbRetResult.Text = sb.ToString();
                    tbRetResult.Text = Regex.Replace(str, y.bs.dbk(11942), y.bs.dbk(11934));
                }
            }
            catch
            {
                tbRetResult.Text = y.bs.dbk(11978);
            }
        }

        /// <summary>
        /// rbRule1 and rbRule2 load preset patterns into tbRule, while rbCustom leaves the box for
        /// the user's own pattern. The names are compared with the same y.bs.dbk indexes that
        /// InitializeComponent assigns, so both places must change together.
        /// </summary>
        private void rbRule_Click(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Name == y.bs.dbk(4340))
            {
                tbRule.Text = y.bs.dbk(11998);

            }
            else if (rb.Name == y.bs.dbk(12218))
            {
                tbRule.Text = y.bs.dbk(2102);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns cmsResult, before the base form's own
        /// disposal.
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
        /// Designer layout: cbMethod gets two items, tbPostdata starts disabled, and text box
        /// shortcuts start off until OnLoaded decides. picClose's click handler is attached in the
        /// constructor, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Composer));
            this.plMain = new System.Windows.Forms.Panel();
            this.tbRetResult = new System.Windows.Forms.TextBox();
            this.cmsResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnescape = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.gbRule = new System.Windows.Forms.GroupBox();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbRule2 = new System.Windows.Forms.RadioButton();
            this.rbRule1 = new System.Windows.Forms.RadioButton();
            this.btnRead = new System.Windows.Forms.Button();
            this.tbRule = new System.Windows.Forms.TextBox();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.lblHeaders = new System.Windows.Forms.Label();
            this.lblPostdata = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.tbPostdata = new System.Windows.Forms.TextBox();
            this.tbMapping = new System.Windows.Forms.TextBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.tbURL = new System.Windows.Forms.TextBox();
            this.cbMethod = new System.Windows.Forms.ComboBox();
            this.plMain.SuspendLayout();
            this.cmsResult.SuspendLayout();
            this.gbRule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // plMain
            // 
            this.plMain.BackColor = System.Drawing.Color.White;
            this.plMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plMain.Controls.Add(this.tbRetResult);
            this.plMain.Controls.Add(this.gbRule);
            this.plMain.Controls.Add(this.picClose);
            this.plMain.Controls.Add(this.lblHeaders);
            this.plMain.Controls.Add(this.lblPostdata);
            this.plMain.Controls.Add(this.lblResult);
            this.plMain.Controls.Add(this.tbPostdata);
            this.plMain.Controls.Add(this.tbMapping);
            this.plMain.Controls.Add(this.btnSubmit);
            this.plMain.Controls.Add(this.tbURL);
            this.plMain.Controls.Add(this.cbMethod);
            this.plMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMain.Location = new System.Drawing.Point(0, 0);
            this.plMain.Name = y.bs.dbk(2916);
            this.plMain.Size = new System.Drawing.Size(767, 697);
            this.plMain.TabIndex = 0;
            // 
            // tbRetResult
            // 
            this.tbRetResult.ContextMenuStrip = this.cmsResult;
            this.tbRetResult.Location = new System.Drawing.Point(7, 422);
            this.tbRetResult.Multiline = true;
            this.tbRetResult.Name = y.bs.dbk(12236);
            this.tbRetResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbRetResult.ShortcutsEnabled = false;
            this.tbRetResult.Size = new System.Drawing.Size(743, 270);
            this.tbRetResult.TabIndex = 61;
            // 
            // cmsResult
            // 
            this.cmsResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopy,
            this.tsmiUnescape,
            this.tsmiRestore});
            this.cmsResult.Name = y.bs.dbk(8922);
            this.cmsResult.Size = new System.Drawing.Size(153, 92);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = y.bs.dbk(12260);
            this.tsmiCopy.Size = new System.Drawing.Size(152, 22);
            this.tsmiCopy.Text = y.bs.dbk(12280);
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiUnescape
            // 
            this.tsmiUnescape.Name = y.bs.dbk(12296);
            this.tsmiUnescape.Size = new System.Drawing.Size(152, 22);
            this.tsmiUnescape.Text = y.bs.dbk(12324);
            this.tsmiUnescape.Click += new System.EventHandler(this.tsmiUnescape_Click);
            // 
            // tsmiRestore
            // 
            this.tsmiRestore.Name = y.bs.dbk(12338);
            this.tsmiRestore.Size = new System.Drawing.Size(152, 22);
            this.tsmiRestore.Text = y.bs.dbk(12360);
            this.tsmiRestore.Click += new System.EventHandler(this.tsmiRestore_Click);
            // 
            // gbRule
            // 
            this.gbRule.Controls.Add(this.rbCustom);
            this.gbRule.Controls.Add(this.rbRule2);
            this.gbRule.Controls.Add(this.rbRule1);
            this.gbRule.Controls.Add(this.btnRead);
            this.gbRule.Controls.Add(this.tbRule);
            this.gbRule.Location = new System.Drawing.Point(7, 310);
            this.gbRule.Name = y.bs.dbk(1060);
            this.gbRule.Size = new System.Drawing.Size(743, 93);
            this.gbRule.TabIndex = 60;
            this.gbRule.TabStop = false;
            this.gbRule.Text = y.bs.dbk(12368);
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(186, 21);
            this.rbCustom.Name = y.bs.dbk(12380);
            this.rbCustom.Size = new System.Drawing.Size(107, 16);
            this.rbCustom.TabIndex = 5;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = y.bs.dbk(12396);
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.Click += new System.EventHandler(this.rbRule_Click);
            // 
            // rbRule2
            // 
            this.rbRule2.AutoSize = true;
            this.rbRule2.Location = new System.Drawing.Point(90, 21);
            this.rbRule2.Name = y.bs.dbk(12218);
            this.rbRule2.Size = new System.Drawing.Size(74, 16);
            this.rbRule2.TabIndex = 5;
            this.rbRule2.TabStop = true;
            this.rbRule2.Text = y.bs.dbk(12414);
            this.rbRule2.UseVisualStyleBackColor = true;
            this.rbRule2.Click += new System.EventHandler(this.rbRule_Click);
            // 
            // rbRule1
            // 
            this.rbRule1.AutoSize = true;
            this.rbRule1.Location = new System.Drawing.Point(7, 22);
            this.rbRule1.Name = y.bs.dbk(4340);
            this.rbRule1.Size = new System.Drawing.Size(60, 16);
            this.rbRule1.TabIndex = 5;
            this.rbRule1.TabStop = true;
            this.rbRule1.Text = y.bs.dbk(12430);
            this.rbRule1.UseVisualStyleBackColor = true;
            this.rbRule1.Click += new System.EventHandler(this.rbRule_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(656, 49);
            this.btnRead.Name = y.bs.dbk(12444);
            this.btnRead.Size = new System.Drawing.Size(81, 23);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = y.bs.dbk(12462);
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // tbRule
            // 
            this.tbRule.Location = new System.Drawing.Point(7, 51);
            this.tbRule.Name = y.bs.dbk(12470);
            this.tbRule.ShortcutsEnabled = false;
            this.tbRule.Size = new System.Drawing.Size(644, 22);
            this.tbRule.TabIndex = 3;
            // 
            // picClose
            // 
            this.picClose.Image = ((System.Drawing.Image)(resources.GetObject(y.bs.dbk(2940))));
            this.picClose.Location = new System.Drawing.Point(730, 3);
            this.picClose.Name = y.bs.dbk(2972);
            this.picClose.Size = new System.Drawing.Size(30, 18);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picClose.TabIndex = 59;
            this.picClose.TabStop = false;
            // 
            // lblHeaders
            // 
            this.lblHeaders.AutoSize = true;
            this.lblHeaders.Location = new System.Drawing.Point(7, 69);
            this.lblHeaders.Name = y.bs.dbk(3628);
            this.lblHeaders.Size = new System.Drawing.Size(41, 12);
            this.lblHeaders.TabIndex = 58;
            this.lblHeaders.Text = y.bs.dbk(12488);
            // 
            // lblPostdata
            // 
            this.lblPostdata.AutoSize = true;
            this.lblPostdata.Location = new System.Drawing.Point(8, 224);
            this.lblPostdata.Name = y.bs.dbk(1558);
            this.lblPostdata.Size = new System.Drawing.Size(56, 12);
            this.lblPostdata.TabIndex = 56;
            this.lblPostdata.Text = y.bs.dbk(12498);
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new System.Drawing.Point(8, 406);
            this.lblResult.Name = y.bs.dbk(860);
            this.lblResult.Size = new System.Drawing.Size(145, 12);
            this.lblResult.TabIndex = 57;
            this.lblResult.Text = y.bs.dbk(12514);
            // 
            // tbPostdata
            // 
            this.tbPostdata.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPostdata.Enabled = false;
            this.tbPostdata.Location = new System.Drawing.Point(7, 239);
            this.tbPostdata.Multiline = true;
            this.tbPostdata.Name = y.bs.dbk(12544);
            this.tbPostdata.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbPostdata.ShortcutsEnabled = false;
            this.tbPostdata.Size = new System.Drawing.Size(743, 65);
            this.tbPostdata.TabIndex = 54;
            // 
            // tbMapping
            // 
            this.tbMapping.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMapping.Location = new System.Drawing.Point(7, 87);
            this.tbMapping.Multiline = true;
            this.tbMapping.Name = y.bs.dbk(12564);
            this.tbMapping.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbMapping.ShortcutsEnabled = false;
            this.tbMapping.Size = new System.Drawing.Size(744, 133);
            this.tbMapping.TabIndex = 53;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(677, 40);
            this.btnSubmit.Name = y.bs.dbk(12588);
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 52;
            this.btnSubmit.Text = y.bs.dbk(12614);
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // tbURL
            // 
            this.tbURL.Location = new System.Drawing.Point(97, 41);
            this.tbURL.Name = y.bs.dbk(3220);
            this.tbURL.ShortcutsEnabled = false;
            this.tbURL.Size = new System.Drawing.Size(573, 22);
            this.tbURL.TabIndex = 51;
            // 
            // cbMethod
            // 
            this.cbMethod.FormattingEnabled = true;
            this.cbMethod.Items.AddRange(new object[] {
            y.bs.dbk(3444),
            y.bs.dbk(7788)});
            this.cbMethod.Location = new System.Drawing.Point(7, 42);
            this.cbMethod.Name = y.bs.dbk(12622);
            this.cbMethod.Size = new System.Drawing.Size(84, 20);
            this.cbMethod.TabIndex = 50;
            // 
            // Frm_Composer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(767, 697);
            this.Controls.Add(this.plMain);
            this.Name = y.bs.dbk(12646);
            this.ShowInTaskbar = false;
            this.Text = y.bs.dbk(12646);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.cmsResult.ResumeLayout(false);
            this.gbRule.ResumeLayout(false);
            this.gbRule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
