/*
 * Wires a supplied list of menu items to click handlers, choosing each handler by the item's Name,
 * and provides those handlers. The constructor only stores the list, so SetListener must be called
 * before clicks do anything. Most handlers open a modal form centred on its parent and dispose it
 * once it closes. Others open the save directory in Explorer, let the user pick a new save
 * directory, or open the site URL. The save directory is shared through Global.SAVE_DIR, which the
 * export handler reads and the folder-picker handler writes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using sellano;
using System.Diagnostics;

namespace sellano.manager
{
    public class Navigator
    {
        /// <summary>
        /// The list is held by reference, so items added to it after construction but before
        /// SetListener are wired too.
        /// </summary>
        private List<ToolStripMenuItem> controls;
        public Navigator(List<ToolStripMenuItem> controls)
        {
            this.controls = controls;
        }

        /// <summary>
        /// Each call adds another subscription, so calling it twice makes every click run its
        /// handler twice. Names must match one of the names below exactly; an item with any other
        /// name gets no handler.
        /// </summary>
        public void SetListener()
        {
            foreach (var ctrl in controls)
            {
                // Matching uses exact string equality on Name and the first matching branch wins.
                // Several handlers can be reached through two different names.
                if (ctrl.Name == "保存目录ToolStripMenuItem")
                {
                    ctrl.Click += Frm_SaveDir_Click;
                }
                else if (ctrl.Name == "导出列表ToolStripMenuItem" || ctrl.Name == "taskinfo")
                {
                    ctrl.Click += StripMenuItem_Export;
                }
                else if (ctrl.Name == "网站地址ToolStripMenuItem" || ctrl.Name == "官方问答ToolStripMenuItem")
                {
                    ctrl.Click += urlToolStripMenuItem_Click;
                }
                else if (ctrl.Name == "添加链接ToolStripMenuItem")
                {
                    ctrl.Click += ToolStripMenuItem_Add_Click;
                }
                else if (ctrl.Name == "嗅探工具ToolStripMenuItem" || ctrl.Name == "menu")
                {
                    ctrl.Click += Frm_Sniffer_Click;
                }
                else if (ctrl.Name == "关于软件ToolStripMenuItem" || ctrl.Name == "toolStripMenuItem8")
                {
                    ctrl.Click += helpToolStripMenuItem_Click;
                }
                else if (ctrl.Name == "检查更新ToolStripMenuItem")
                {
                    ctrl.Click += updateAddressToolStripMenuItem_Click;
                }
            }
        }

        private void Frm_Sniffer_Click(object o, EventArgs e)
        {
            Frm_Sniffer frm_s;
            // ShowDialog blocks until the form closes. Dispose runs only after that, and it is
            // skipped if ShowDialog throws.
            frm_s = new Frm_Sniffer();
            frm_s.ShowInTaskbar = false;
            frm_s.StartPosition = FormStartPosition.CenterParent;
            frm_s.ShowDialog();
            frm_s.Dispose();
        }

        private void ToolStripMenuItem_Add_Click(object o, EventArgs e)
        {
            Frm_AddEntity frm_a;
            frm_a = new Frm_AddEntity();
            frm_a.ShowInTaskbar = false;
            frm_a.StartPosition = FormStartPosition.CenterParent;
            frm_a.ShowDialog();
            frm_a.Dispose();
        }

        private void StripMenuItem_Export(object o, EventArgs e)
        {
            // Creating the folder first means Explorer always opens an existing directory, even
            // before anything has been saved there.
            if (!Directory.Exists(Global.SAVE_DIR))
            {
                Directory.CreateDirectory(Global.SAVE_DIR);
            }
            // The path is passed as Explorer's argument, which opens a window on that folder.
            Process.Start("EXPLORER.EXE", Global.SAVE_DIR);
        }

        private void Frm_SaveDir_Click(object o, EventArgs e)
        {
            FolderBrowserDialog fbd;
            fbd = new FolderBrowserDialog();
            // Only OK changes state. Cancelling leaves SAVE_DIR as it was, and the dialog is
            // disposed either way.
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                Global.SAVE_DIR = fbd.SelectedPath;
                // This runs only when the user confirmed, and only after Global.SAVE_DIR already
                // holds the new path.
                Frm_Sniffer.AddOrUpdate();
            }
            fbd.Dispose();
        }

        private void urlToolStripMenuItem_Click(object o, EventArgs e)
        {
            // The URL itself is passed as the thing to start, rather than naming a browser
            // executable.
            Process.Start(Global.SiteURL);
        }

        private void helpToolStripMenuItem_Click(object o, EventArgs e)
        {
            FrmUse frmuse;
            frmuse = new FrmUse();
            frmuse.StartPosition = FormStartPosition.CenterParent;
            frmuse.ShowDialog();
            frmuse.Dispose();
        }

        private void updateAddressToolStripMenuItem_Click(object o, EventArgs e)
        {
            Frm_UpdateAddress frm;
            frm = new Frm_UpdateAddress();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Rebuilds config.xml from scratch on every call. It writes a declaration, then a single
        /// config root holding one element per setting, and writes booleans as lowercase text. The
        /// relative path puts the file in the process's current working directory. Any exception is
        /// caught and discarded, so a failed save gives no signal to the caller.
        /// </summary>
        private void AppSaveConfig()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlElement configEntityElement = doc.CreateElement("config");

                // 存盘目录
                XmlElement saveDirElement = doc.CreateElement("savedir");
                saveDirElement.InnerText = Global.SAVE_DIR;
                configEntityElement.AppendChild(saveDirElement);

                XmlElement M3u8ContentElement = doc.CreateElement("contentm3u8");
                // For example, when the flag is true this element becomes
                // <contentm3u8>true</contentm3u8>. All the other boolean elements follow the same
                // pattern.
                M3u8ContentElement.InnerText = Global.SNIFFE_CONTENT_M3U8 ? "true" : "false";
                configEntityElement.AppendChild(M3u8ContentElement);

                XmlElement M3u8GatherInXmlElement = doc.CreateElement("m3u8gatherinxml");
                M3u8GatherInXmlElement.InnerText = Global.HasUrlM3u8 ? "true" : "false";
                configEntityElement.AppendChild(M3u8GatherInXmlElement);

                XmlElement Mp4GatherInXmlElement = doc.CreateElement("mp4gatherinxml");
                Mp4GatherInXmlElement.InnerText = Global.HasUrlMp4 ? "true" : "false";
                configEntityElement.AppendChild(Mp4GatherInXmlElement);

                XmlElement filter_mp2tElement = doc.CreateElement("filter_mp2t");
                filter_mp2tElement.InnerText = Global.FILTER_MP2T ? "true" : "false";
                configEntityElement.AppendChild(filter_mp2tElement);

                XmlElement autoRateTimeElement = doc.CreateElement("autoratetime");
                autoRateTimeElement.InnerText = Global.AUTORATEANDTIME ? "true" : "false";
                configEntityElement.AppendChild(autoRateTimeElement);

                XmlElement base64Element = doc.CreateElement("base64");
                base64Element.InnerText = Global.BASE64_KEY ? "true" : "false";
                configEntityElement.AppendChild(base64Element);

                XmlElement autoDownloadElement = doc.CreateElement("autodownload");
                autoDownloadElement.InnerText = Global.AUTODOWNLOAD ? "true" : "false";
                configEntityElement.AppendChild(autoDownloadElement);

                // The root is appended after the declaration, so the declaration stays the first
                // node in the saved file.
                doc.AppendChild(configEntityElement);
                doc.Save("config.xml");
            }
            catch
            {
            }
        }
    }
}
