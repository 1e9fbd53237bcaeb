using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using sellano;
using sellano.entity;
using UiLib;

namespace TaskLib
{
    /// <summary>
    /// The task list shown in the main window's grid. The list is kept in tasks.xml beside
    /// config.xml, so tasks and their states survive a restart; at most Global.TASKCOUNT tasks
    /// download at once and the others wait for one to end.
    /// </summary>
    public class TaskListManager
    {
        /// <summary>
        /// Filters compare State with DONE, and states are written to tasks.xml. Changing the text
        /// leaves older saved tasks unmatched.
        /// </summary>
        public const string DONE = "完成";
        private const string WAITING = "等待";
        private const string DOWNLOADING = "下载中";
        private const string LIST_FILE = "tasks.xml";

        /// <summary>
        /// The running list, which Frm_AddEntity hands its tasks to.
        /// </summary>
        public static TaskListManager Current { get; private set; }

        private readonly DataGridView grid;
        private readonly object sync = new object();
        private readonly List<Entity> tasks = new List<Entity>();
        private readonly List<Entity> running = new List<Entity>();
        private readonly Queue<Entity> waiting = new Queue<Entity>();
        /// <summary>
        /// Show applies this to every refresh of the grid.
        /// </summary>
        private Func<Entity, bool> filter = task => true;
        // 自动开始下载 is ticked when the window opens.
        private bool autoStart = true;

        /// <summary>
        /// Columns bind by property name, and the saved list is loaded before the first Show.
        /// </summary>
        public TaskListManager(DataGridView grid)
        {
            this.grid = grid;
            Current = this;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            string[,] columns = { { "Name", "名称" }, { "FormatLength", "大小" }, { "Progress", "进度" }, { "Speed", "速度" },
                { "State", "状态" }, { "FormatTime", "时长" }, { "Rate", "码率" }, { "URL", "地址" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = columns[i, 0], HeaderText = columns[i, 1] });
            }
            grid.CellDoubleClick += OpenComposer;
            LoadList();
            Show();
        }

        /// <summary>
        /// Capture threads call this, so the work runs on the UI thread and the call returns at
        /// once.
        /// </summary>
        public void AddTask(Entity entity)
        {
            OnUiThread(() =>
            {
                lock (sync)
                {
                    if (tasks.Contains(entity))
                    {
                        return;
                    }
                    // One above the highest ID present: IDs 1, 2 and 5 give 6.
                    entity.ID = tasks.Count == 0 ? 1 : tasks.Max(task => task.ID) + 1;
                    // "/v/a%20b.mp4" gives "a b". A path with no file name gives "", and the ID is
                    // used instead.
                    string name = Path.GetFileNameWithoutExtension(Uri.UnescapeDataString(new Uri(entity.URL).AbsolutePath));
                    entity.Name = name == "" ? entity.ID.ToString() : name;
                    // Two tasks of one name would write the same file.
                    while (tasks.Any(task => string.Equals(task.Name, entity.Name, StringComparison.OrdinalIgnoreCase)))
                    {
                        // The comparison ignores case; "Clip" next to "clip" becomes "Clip_7" for
                        // ID 7.
                        entity.Name += "_" + entity.ID;
                    }
                    Watch(entity);
                    tasks.Add(entity);
                    SaveList();
                }
                Show();
                // Either the window's checkbox or AUTODOWNLOAD starts a new task.
                if (autoStart || Global.AUTODOWNLOAD)
                {
                    Start(entity);
                }
            });
        }

        /// <summary>
        /// Runs the command of the control that was clicked; a control with none does nothing.
        /// </summary>
        public void OnCommand(object sender)
        {
            // The cases are the names of the window's controls.
            switch (((Control)sender).Name)
            {
                case "rdstop":
                    Filter(task => task.State != DONE);
                    break;
                case "rdfinish":
                    Filter(task => task.State == DONE);
                    break;
                case "radioButton1":
                    Filter(task => true);
                    break;
                case "rdbtm3u8":
                    Filter(task => task.Type == EntityEnum.M3U8);
                    break;
                case "rdbtmp4":
                    Filter(task => task.Type != EntityEnum.M3U8);
                    break;
                case "chkautostart":
                    autoStart = ((CheckBox)sender).Checked;
                    break;
                case "start1":
                    // Start ignores tasks already running or waiting.
                    Selected().ForEach(Start);
                    break;
                case "del1":
                    Remove(Selected());
                    break;
                case "new1":
                    Frm_AddEntity frm_a = new Frm_AddEntity();
                    frm_a.ShowInTaskbar = false;
                    frm_a.StartPosition = FormStartPosition.CenterParent;
                    frm_a.ShowDialog();
                    break;
                case "lbluser":
                    ShowUser();
                    break;
            }
        }

        /// <summary>
        /// The login while nobody is logged in, the user's details once a token is held.
        /// </summary>
        private static void ShowUser()
        {
            if (string.IsNullOrEmpty(Global.User.Token))
            {
                FrmLogin frmLogin = new FrmLogin();
                frmLogin.ChangeUserPicture = new Action<string, bool>(SkinHelper.ChangeUserPicture);
                frmLogin.ShowInTaskbar = false;
                frmLogin.StartPosition = FormStartPosition.CenterParent;
                frmLogin.ShowDialog();
            }
            else
            {
                Frm_User frm_User = new Frm_User();
                frm_User.StartPosition = FormStartPosition.CenterParent;
                frm_User.ShowDialog();
            }
        }

        private void Filter(Func<Entity, bool> shown)
        {
            filter = shown;
            Show();
        }

        private void Show()
        {
            lock (sync)
            {
                // Each call binds a new list, so rows are looked up again in Watch.
                grid.DataSource = tasks.Where(filter).ToList();
            }
        }

        private List<Entity> Selected()
        {
            List<Entity> selected = new List<Entity>();
            foreach (DataGridViewCell cell in grid.SelectedCells)
            {
                // Several selected cells of one row yield that task once.
                Entity entity = (Entity)grid.Rows[cell.RowIndex].DataBoundItem;
                if (!selected.Contains(entity))
                {
                    selected.Add(entity);
                }
            }
            return selected;
        }

        /// <summary>
        /// Removes the tasks from the list; a running one stops at its next read.
        /// </summary>
        private void Remove(List<Entity> removed)
        {
            lock (sync)
            {
                // Running and waiting tasks stay queued. StartWaiting skips them and the
                // downloader's check sees them gone.
                tasks.RemoveAll(removed.Contains);
                SaveList();
            }
            Show();
        }

        private void Start(Entity entity)
        {
            lock (sync)
            {
                if (running.Contains(entity) || waiting.Contains(entity))
                {
                    return;
                }
                entity.State = WAITING;
                waiting.Enqueue(entity);
            }
            StartWaiting();
        }

        /// <summary>
        /// Starts waiting tasks, oldest first, while fewer than Global.TASKCOUNT run.
        /// </summary>
        private void StartWaiting()
        {
            lock (sync)
            {
                while (running.Count < Global.TASKCOUNT && waiting.Count > 0)
                {
                    Entity next = waiting.Dequeue();
                    // A task removed while waiting is dropped here without running.
                    if (tasks.Contains(next))
                    {
                        running.Add(next);
                        next.State = DOWNLOADING;
                        // A background thread, so an unfinished download does not keep the process
                        // alive.
                        new Thread(() => Run(next)) { IsBackground = true }.Start();
                    }
                }
            }
        }

        private void Run(Entity entity)
        {
            try
            {
                // The removal check takes sync because the UI thread changes tasks.
                new TaskDownloader(entity, () => { lock (sync) { return !tasks.Contains(entity); } }).Download();
                entity.State = DONE;
            }
            catch (Exception)
            {
                // Any failure, removal included, ends as DOWNLOAD_FAILE.
                entity.State = Global.DOWNLOAD_FAILE;
            }
            lock (sync)
            {
                running.Remove(entity);
                SaveList();
            }
            OnUiThread(Show);
            // Called after leaving running, so the freed slot goes to the next waiting task.
            StartWaiting();
        }

        /// <summary>
        /// A value changed on a worker thread reaches its row on the UI thread.
        /// </summary>
        private void Watch(Entity entity)
        {
            entity.PropertyChanged += (o, e) => OnUiThread(() =>
            {
                // -1 when the task is filtered out of the bound list; nothing is then redrawn.
                int row = ((List<Entity>)grid.DataSource).IndexOf(entity);
                if (row >= 0)
                {
                    grid.InvalidateRow(row);
                }
            });
        }

        private void OnUiThread(Action action)
        {
            if (grid.InvokeRequired)
            {
                // BeginInvoke does not wait, so worker and capture threads are not blocked on the
                // UI.
                grid.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void OpenComposer(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header; double-clicking it does nothing.
            if (e.RowIndex >= 0)
            {
                Frm_Composer composer = new Frm_Composer();
                composer.SetEntity((Entity)grid.Rows[e.RowIndex].DataBoundItem);
                composer.Show();
            }
        }

        /// <summary>
        /// Callers hold sync. The relative path resolves against the current working directory.
        /// </summary>
        private void SaveList()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("tasks");
            doc.AppendChild(root);
            foreach (Entity task in tasks)
            {
                XmlElement element = doc.CreateElement("task");
                element.SetAttribute("ID", task.ID.ToString());
                element.SetAttribute("Name", task.Name);
                element.SetAttribute("URL", task.URL);
                element.SetAttribute("Method", task.Method);
                element.SetAttribute("Type", task.Type.ToString());
                element.SetAttribute("ContentType", task.ContentType);
                element.SetAttribute("Length", task.Length.ToString());
                element.SetAttribute("State", task.State);
                element.SetAttribute("Progress", task.Progress);
                element.SetAttribute("FormatTime", task.FormatTime);
                element.SetAttribute("Rate", task.Rate);
                element.SetAttribute("Encoding", task.Encoding == null ? "" : task.Encoding.WebName);
                element.SetAttribute("PostData", task.PostData == null ? "" : Convert.ToBase64String(task.PostData));
                // Binary fields are base64, and null is written as an empty attribute.
                element.SetAttribute("Body", task.Body == null ? "" : Convert.ToBase64String(task.Body));
                if (task.Headers != null)
                {
                    foreach (KeyValuePair<string, string> header in task.Headers)
                    {
                        XmlElement headerElement = doc.CreateElement("header");
                        headerElement.SetAttribute("name", header.Key);
                        headerElement.SetAttribute("value", header.Value);
                        element.AppendChild(headerElement);
                    }
                }
                root.AppendChild(element);
            }
            doc.Save(LIST_FILE);
        }

        private void LoadList()
        {
            if (!File.Exists(LIST_FILE))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            // No resolver, so DTDs and external entities in the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(LIST_FILE);
            foreach (XmlElement element in doc.DocumentElement.SelectNodes("task"))
            {
                Entity task = new Entity();
                task.ID = Convert.ToInt32(element.GetAttribute("ID"));
                task.Name = element.GetAttribute("Name");
                task.URL = element.GetAttribute("URL");
                task.Method = element.GetAttribute("Method");
                task.Type = (EntityEnum)Enum.Parse(typeof(EntityEnum), element.GetAttribute("Type"));
                task.ContentType = element.GetAttribute("ContentType");
                task.Length = Convert.ToInt64(element.GetAttribute("Length"));
                // States load as saved; a task saved while downloading or waiting is not
                // restarted, since running and waiting start empty.
                task.State = element.GetAttribute("State");
                task.Progress = element.GetAttribute("Progress");
                task.FormatTime = element.GetAttribute("FormatTime");
                task.Rate = element.GetAttribute("Rate");
                string encoding = element.GetAttribute("Encoding");
                // An empty encoding name loads as UTF-8.
                task.Encoding = encoding == "" ? Encoding.UTF8 : Encoding.GetEncoding(encoding);
                // An empty attribute loads as an empty array, not null.
                task.PostData = Convert.FromBase64String(element.GetAttribute("PostData"));
                string body = element.GetAttribute("Body");
                // An empty Body loads as null, so the download fetches the playlist again.
                task.Body = body == "" ? null : Convert.FromBase64String(body);
                task.Headers = new Dictionary<string, string>();
                foreach (XmlElement header in element.SelectNodes("header"))
                {
                    task.Headers[header.GetAttribute("name")] = header.GetAttribute("value");
                }
                Watch(task);
                tasks.Add(task);
            }
        }
    }
}
