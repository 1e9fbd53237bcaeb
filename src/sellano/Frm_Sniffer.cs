/*
 * Lets the user view and change shared sniffing and download settings kept in Global, and stores
 * them in config.xml. When the form loads, it copies each Global value into its checkbox or
 * dropdown. Each control's change handler then writes that control's value back into Global and
 * calls AddOrUpdate. AddOrUpdate rewrites the whole config file from the current Global values.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace sellano
{
    public partial class Frm_Sniffer : Form
    {
        public Frm_Sniffer()
        {
            InitializeComponent();
            // The change handlers are already wired by InitializeComponent, so the controls take
            // their Global values only when the form is shown, not during construction.
            Load += new EventHandler(Frm_Sniffer_Load);
        }
        /// <summary>
        /// 参数设置在启动窗口时，载入
        /// </summary>
        void Frm_Sniffer_Load(object o, EventArgs e)
        {
            #region 加载配置参数
            // Any assignment here that changes a control's state raises its change handler, which
            // writes the same value back and rewrites config.xml. For example, cb starts checked
            // from the designer, so a false SNIFFE_CONTENT_M3U8 fires cb_CheckedChanged once here.
            cb.Checked = Global.SNIFFE_CONTENT_M3U8;
            cb_m3u8.Checked = Global.HasUrlM3u8;
            cb_mp4.Checked = Global.HasUrlMp4;
            

            cb_ts.Checked = Global.FILTER_MP2T;
            cb_autodown.Checked = Global.AUTODOWNLOAD; 
            cb_new_base64.Checked = Global.BASE64_KEY;

            cb_autorate.Checked = Global.AUTORATEANDTIME;
            // On a DropDownList combo, setting Text selects the item with that exact text. For
            // example, TASKCOUNT 3 selects "3" and raises SelectedIndexChanged.
            cb_max_task.Text = Global.TASKCOUNT.ToString();
            cb_max_threads.Text = Global.THREADCOUNT.ToString();
            #endregion
        }
        #region 配置文件 添加或修改节点
        /// <summary>
        /// Builds a new document from the current Global values instead of editing the existing
        /// file, so every save writes all eleven elements. Booleans are written as "1" or "0", and
        /// the two counts as decimal text.
        /// </summary>
        internal static void AddOrUpdate()
        {
            // Any exception while building or saving is caught and ignored, so Global keeps the
            // new value even if the file is not written.
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmldecl);

                // The root is appended only after all its children, and after the declaration, so
                // the declaration stays first in the saved file.
                XmlElement root = doc.CreateElement("config");

                XmlElement save_dir = doc.CreateElement("SAVE_DIR");
                save_dir.InnerText = Global.SAVE_DIR;
                root.AppendChild(save_dir);

                XmlElement contentM3u8 = doc.CreateElement("SNIFFE_CONTENT_M3U8");
                contentM3u8.InnerText = Global.SNIFFE_CONTENT_M3U8 ? "1" : "0";
                root.AppendChild(contentM3u8);

                XmlElement m3u8 = doc.CreateElement("HasUrlM3u8");
                m3u8.InnerText = Global.HasUrlM3u8 ? "1" : "0";
                root.AppendChild(m3u8);

                XmlElement mp4 = doc.CreateElement("HasUrlMp4");
                mp4.InnerText = Global.HasUrlMp4 ? "1" : "0";
                root.AppendChild(mp4);

                XmlElement ts = doc.CreateElement("FILTER_MP2T");
                ts.InnerText = Global.FILTER_MP2T ? "1" : "0";
                root.AppendChild(ts);

                XmlElement autorate = doc.CreateElement("AUTO_RATE_AND_TIME");
                autorate.InnerText = Global.AUTORATEANDTIME ? "1" : "0";
                root.AppendChild(autorate);

                XmlElement new_base64 = doc.CreateElement("BASE64_KEY");
                new_base64.InnerText = Global.BASE64_KEY ? "1" : "0";
                root.AppendChild(new_base64);

                XmlElement autodown = doc.CreateElement("AUTO_DOWNLOAD");
                autodown.InnerText = Global.AUTODOWNLOAD ? "1" : "0";
                root.AppendChild(autodown);

                XmlElement task_count = doc.CreateElement("TASKCOUNT");
                task_count.InnerText = Global.TASKCOUNT.ToString();
                root.AppendChild(task_count);

                XmlElement threadcount = doc.CreateElement("THREADCOUNT");
                threadcount.InnerText = Global.THREADCOUNT.ToString();
                root.AppendChild(threadcount);

                XmlElement host = doc.CreateElement("HOST");
                host.InnerText = Global.HOST;
                root.AppendChild(host);


                doc.AppendChild(root);
                // The path is built from the process's current working directory, which can differ
                // from the executable's folder.
                doc.Save(Environment.CurrentDirectory + "/config.xml");
            }
            catch { }
        }
        #endregion
        #region 实时操作
        /// <summary>
        /// Each handler sets one Global field before saving, so AddOrUpdate writes the new value.
        /// </summary>
        void cb_CheckedChanged(object o, EventArgs e)
        {
            Global.SNIFFE_CONTENT_M3U8 = cb.Checked;
            AddOrUpdate();
        }
        void cb_m3u8_CheckedChanged(object o, EventArgs e)
        {
                Global.HasUrlM3u8 = cb_m3u8.Checked;
                AddOrUpdate();
        }
        void cb_mp4_CheckedChanged(object o, EventArgs e)
        {
            Global.HasUrlMp4 = cb_mp4.Checked;
            AddOrUpdate();
        }
        void cb_ts_CheckedChanged(object o, EventArgs e)
        {
                Global.FILTER_MP2T = cb_ts.Checked;            
                AddOrUpdate();           
        }

        void cb_autodown_CheckedChanged(object o, EventArgs e)
        {
                Global.AUTODOWNLOAD = cb_autodown.Checked;
                AddOrUpdate();
        }

        void cb_new_base64_CheckedChanged(object o, EventArgs e)
        {
                Global.BASE64_KEY = cb_new_base64.Checked;
                AddOrUpdate();
        }

        void cb_autorate_CheckedChanged(object o, EventArgs e)
        {
                Global.AUTORATEANDTIME = cb_autorate.Checked;
                AddOrUpdate();
        }
        void cb_max_task_SelectedIndexChanged(object o, EventArgs e)
        {
            // The list holds only "1" to "6" ("1" to "10" for threads), so a selected item always
            // converts to an integer.
            Global.TASKCOUNT =Convert.ToInt32(cb_max_task.Text);           
            AddOrUpdate();
        }

        void cb_max_threads_SelectedIndexChanged(object sender, EventArgs e)
        {
            Global.THREADCOUNT = Convert.ToInt32(cb_max_threads.Text);         
            AddOrUpdate();
        }
        #endregion
    }
}
