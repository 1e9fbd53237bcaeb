using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using sellano.entity;
using TaskLib;
using Xunit;

namespace sellano.Tests
{
    public class TaskListTests : WorkingFolderTest
    {
        internal static DataGridView NewGrid()
        {
            DataGridView grid = new DataGridView();
            new Form().Controls.Add(grid);
            return grid;
        }

        internal static Entity NewTask(string url, EntityEnum type = EntityEnum.VIDEO)
        {
            return new Entity { URL = url, Method = "GET", Type = type };
        }

        internal static TaskListManager NewList(DataGridView grid, bool autoStart)
        {
            TaskListManager list = new TaskListManager(grid);
            // Autostart is set through the same command the chkautostart checkbox sends.
            list.OnCommand(new CheckBox { Name = "chkautostart", Checked = autoStart });
            return list;
        }

        /// <summary>
        /// Applies the filter named by the radio button. Each row becomes "name|state", taken from
        /// cells 0 and 4.
        /// </summary>
        private static List<string> Shown(DataGridView grid, string filter, TaskListManager list)
        {
            list.OnCommand(new RadioButton { Name = filter });
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value + "|" + row.Cells[4].Value).ToList();
        }

        [Fact]
        public void AddTask_ShowsAUrlOnceUnderTheNameFromItsPathOrANewOneWhenTaken()
        {
            DataGridView grid = NewGrid();
            TaskListManager list = NewList(grid, false);
            // The repeated URL adds no row. A URL with no file name is named by its row number
            // (2). "First" clashes with "first" regardless of case and becomes "First_3".
            list.AddTask(NewTask("http://127.0.0.1:9/videos/first.mp4"));
            list.AddTask(NewTask("http://127.0.0.1:9/videos/first.mp4"));
            list.AddTask(NewTask("http://127.0.0.1:9/"));
            list.AddTask(NewTask("http://127.0.0.1:9/other/First.flv"));
            Assert.Equal(new[] { "first|", "2|", "First_3|" }, Shown(grid, "radioButton1", list));
            // Comparing with null returns false rather than throwing.
            Assert.False(NewTask("http://127.0.0.1:9/videos/first.mp4").Equals(null));
        }

        [Fact]
        public void ComposerUnescape_TurnsEscapesIntoText_AndLeavesTextItCannotRead()
        {
            Frm_Composer composer = new Frm_Composer();
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            TextBox result = (TextBox)typeof(Frm_Composer).GetField("tbRetResult", flags).GetValue(composer);
            ToolStripMenuItem unescape = (ToolStripMenuItem)typeof(Frm_Composer).GetField("tsmiUnescape", flags).GetValue(composer);
            // A known escape like \t is turned into text. "C:\quit" holds \q, which cannot be
            // read, so it is left as it was.
            result.Text = @"a\tb";
            unescape.PerformClick();
            Assert.Equal("a\tb", result.Text);
            result.Text = @"C:\quit";
            unescape.PerformClick();
            Assert.Equal(@"C:\quit", result.Text);
        }

        [Fact]
        public void List_IsKeptWithItsStatesAcrossARestart()
        {
            using (TestServer server = new TestServer())
            {
                TaskListManager list = NewList(NewGrid(), true);
                Entity failing = NewTask(server.Root + "/missing.mp4");
                list.AddTask(failing);
                WaitFor(() => failing.State == Global.DOWNLOAD_FAILE);
                // With autostart off, the next task stays unstarted and its state stays empty.
                list.OnCommand(new CheckBox { Name = "chkautostart", Checked = false });
                list.AddTask(NewTask(server.Root + "/later.m3u8", EntityEnum.M3U8));

                DataGridView restarted = NewGrid();
                // A new manager reads the saved list from the working folder, failed state
                // included.
                TaskListManager again = new TaskListManager(restarted);
                Assert.Equal(new[] { "missing|DOWNLOAD_FAILE", "later|" }, Shown(restarted, "radioButton1", again));
                Assert.Equal(new[] { "later|" }, Shown(restarted, "rdbtm3u8", again));
            }
        }

        [Fact]
        public void Filters_ShowWhatTheyName_AndDeleteRemovesTheSelectedRow()
        {
            DataGridView grid = NewGrid();
            TaskListManager list = NewList(grid, false);
            Entity done = NewTask("http://127.0.0.1:9/done.mp4");
            list.AddTask(done);
            list.AddTask(NewTask("http://127.0.0.1:9/live.m3u8", EntityEnum.M3U8));
            list.AddTask(NewTask("http://127.0.0.1:9/open.flv"));
            done.State = TaskListManager.DONE;

            // rdstop shows every task not in the done state. rdbtmp4 shows every type but M3U8.
            Assert.Equal(new[] { "live|", "open|" }, Shown(grid, "rdstop", list));
            Assert.Equal(new[] { "done|完成" }, Shown(grid, "rdfinish", list));
            Assert.Equal(new[] { "live|" }, Shown(grid, "rdbtm3u8", list));
            Assert.Equal(new[] { "done|完成", "open|" }, Shown(grid, "rdbtmp4", list));
            Assert.Equal(3, Shown(grid, "radioButton1", list).Count);

            // Clearing the selection first makes del1 remove only row 1.
            grid.ClearSelection();
            grid.Rows[1].Cells[0].Selected = true;
            list.OnCommand(new PictureBox { Name = "del1" });
            Assert.Equal(new[] { "done|完成", "open|" }, Shown(grid, "radioButton1", list));
            DataGridView restarted = NewGrid();
            // The deletion is saved as well.
            Assert.Equal(2, Shown(restarted, "radioButton1", new TaskListManager(restarted)).Count);
        }
    }
}
