using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using mask.util;
using sellano.entity;
using UiLib;
using Xunit;

namespace sellano.Tests
{
    public class SettingsAndSignInTests : WorkingFolderTest
    {
        [Fact]
        public void SettingsSavedBySnifferDialog_AreReadBackAtStart()
        {
            Global.SAVE_DIR = "chosen";
            Global.FILTER_MP2T = true;
            Global.BASE64_KEY = true;
            Global.TASKCOUNT = 2;
            Global.THREADCOUNT = 9;
            Global.HOST = "http://127.0.0.1:8089";
            // Writes config.xml into the working folder. The globals are then changed so that the
            // values read back can only have come from the file.
            Call(typeof(Frm_Sniffer), "AddOrUpdate");
            Global.SAVE_DIR = "other";
            Global.FILTER_MP2T = false;
            Global.BASE64_KEY = false;
            Global.TASKCOUNT = 3;
            Global.THREADCOUNT = 6;
            Global.HOST = "HOST";

            Call(new Form1(), "ReadconfigFromXmlFile");

            Assert.Equal("chosen", Global.SAVE_DIR);
            Assert.True(Global.FILTER_MP2T);
            Assert.True(Global.BASE64_KEY);
            Assert.Equal(2, Global.TASKCOUNT);
            Assert.Equal(9, Global.THREADCOUNT);
            Assert.Equal("http://127.0.0.1:8089", Global.HOST);
        }

        [Fact]
        public void ConfigMissingAnElement_KeepsWhatCameBefore()
        {
            Global.HOST = "kept";
            // There is no HOST element. The other elements are still read, AUTO_DOWNLOAD sets
            // AUTODOWNLOAD, and "0" reads as false.
            File.WriteAllText("config.xml", "<config><SAVE_DIR>d</SAVE_DIR><SNIFFE_CONTENT_M3U8>0</SNIFFE_CONTENT_M3U8><HasUrlM3u8>1</HasUrlM3u8>"
                + "<HasUrlMp4>1</HasUrlMp4><AUTO_RATE_AND_TIME>0</AUTO_RATE_AND_TIME><FILTER_MP2T>1</FILTER_MP2T><BASE64_KEY>1</BASE64_KEY>"
                + "<AUTO_DOWNLOAD>1</AUTO_DOWNLOAD><TASKCOUNT>5</TASKCOUNT><THREADCOUNT>4</THREADCOUNT></config>");
            Call(new Form1(), "ReadconfigFromXmlFile");
            Assert.Equal("kept", Global.HOST);
            Assert.Equal(4, Global.THREADCOUNT);
            Assert.True(Global.AUTODOWNLOAD);
            Assert.False(Global.SNIFFE_CONTENT_M3U8);
        }

        [Fact]
        public void UpdateCheck_OffersOnlyAVersionOtherThanTheCurrent()
        {
            using (TestServer server = new TestServer())
            {
                Global.HOST = server.Root;
                // Nothing is served at that path, so the 404 gives null.
                Assert.Null(Call(typeof(Form1), "GetNewVersion"));
                // The trailing newline is not part of the version.
                server.Add("/User/getversion", "text/plain", Encoding.UTF8.GetBytes("2.0.1\n"));
                Assert.Equal("2.0.1", Call(typeof(Form1), "GetNewVersion"));
                // A reply equal to the running version offers nothing.
                server.Add("/User/getversion", "text/plain", Encoding.UTF8.GetBytes(Global.CURRENT_VERSION));
                Assert.Null(Call(typeof(Form1), "GetNewVersion"));
            }
        }

        [Fact]
        public void Login_SavesNameAndPasswordForTheNextStart_AndADamagedFileLeavesThemEmpty()
        {
            using (TestServer server = new TestServer())
            {
                Global.HOST = server.Root;
                server.Add("/user/login", "application/json", Encoding.UTF8.GetBytes("{\"details\":\"a,b,c,d,e,f\",\"token\":\"t1\",\"level\":\"0\"}"));
                Label user = new Label { Name = "lbluser", Text = "未登录" };
                // The label named lbluser is where the signed-in name appears.
                SkinHelper.Apply(new Form(), new NotifyIcon(), new List<Component> { user }, sender => { });
                FrmLogin login = new FrmLogin();
                login.ChangeUserPicture = SkinHelper.ChangeUserPicture;
                // The name is trimmed, while the password is kept as typed, inner space included.
                login.Controls.Find("txt_Username", true)[0].Text = " reader ";
                login.Controls.Find("txt_password", true)[0].Text = "secret word";
                Call(login, "Login");
                Global.User = new User();
                Assert.Equal("reader", user.Text);

                FrmLogin next = new FrmLogin();
                next.ReadSaveInfor();
                Assert.Equal("reader", next.Controls.Find("txt_Username", true)[0].Text);
                Assert.Equal("secret word", next.Controls.Find("txt_password", true)[0].Text);

                // An unreadable None.dat leaves both fields empty instead of throwing.
                File.WriteAllText("None.dat", "not a saved login");
                FrmLogin damaged = new FrmLogin();
                damaged.ReadSaveInfor();
                Assert.Equal("", damaged.Controls.Find("txt_Username", true)[0].Text);
                Assert.Equal("", damaged.Controls.Find("txt_password", true)[0].Text);
            }
        }

        [Fact]
        public void TokenChange_ShowsTheServersAnswer_OrAFailureWhenNoneComes()
        {
            using (TestServer server = new TestServer())
            {
                server.Add("/Account/Token", "text/plain", Encoding.UTF8.GetBytes("changed"));
                Frm_User form = new Frm_User();
                form.Controls.Find("tb_token", true)[0].Text = "abcdefgh12345678";
                Control button = form.Controls.Find("btn_Login", true)[0];
                Control error = form.Controls.Find("lb_error", true)[0];
                // The replies come through Invoke, which needs the window handles.
                Assert.NotEqual(button.Handle, error.Handle);
                // The first pass gets the server's text. The second goes to port 9, where nothing
                // here is served, and gets "提交失败".
                foreach (string host in new[] { server.Root, "http://127.0.0.1:9" })
                {
                    Global.HOST = host;
                    Call(form, "btn_Login_Click", button, EventArgs.Empty);
                    // DoEvents lets the replies queued through Invoke run. The button being
                    // enabled again marks the end of the request.
                    WaitFor(() =>
                    {
                        Application.DoEvents();
                        return button.Enabled;
                    });
                    Assert.Equal(host == server.Root ? "changed" : "提交失败", error.Text);
                }
            }
        }

        [Fact]
        public void ImageWaterMark_WritesTheCaptionOntoThePictureAsJpeg()
        {
            Assert.Throws<FileNotFoundException>(() => new ImageWaterMark("missing.png", "caption"));
            string path = Path.Combine(folder, "picture.png");
            using (Bitmap black = new Bitmap(400, 300))
            {
                using (Graphics graphics = Graphics.FromImage(black))
                {
                    graphics.Clear(Color.Black);
                }
                black.Save(path, ImageFormat.Png);
            }

            // The picture is replaced in place by a JPEG carrying the caption.
            new ImageWaterMark(path, "caption");

            using (Bitmap marked = new Bitmap(path))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, marked.RawFormat.Guid);
                bool written = false;
                // The image is black (R = 0), so any pixel in the middle band with R above 128 can
                // only come from the caption.
                for (int x = 110; x < 290 && !written; x++)
                {
                    for (int y = 125; y < 175 && !written; y++)
                    {
                        written = marked.GetPixel(x, y).R > 128;
                    }
                }
                Assert.True(written);
            }
        }
    }
}
