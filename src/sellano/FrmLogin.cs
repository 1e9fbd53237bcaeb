/*
 * Runs the login form's logic: on load it restores saved credentials from None.dat, if that file
 * exists, and starts a login straight away. Each login runs on a background thread. It posts the
 * credentials to Global.HOST and fills Global.User from the reply, with the token, level and
 * detail list. It reports the result through ChangeUserPicture, and on success it stores the
 * credentials encrypted and closes the form. Both buttons stay disabled while an attempt runs and
 * are re-enabled in its finally block. The cookie container is shared by every request that this
 * form instance makes.
 */
using sellano.entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace sellano
{
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// Seed for the file key: its MD5 hex string goes through HexStringToBytes to give the
        /// 16-byte key. ReadSaveInfor and SaveInforToFile must use the same value, or an existing
        /// None.dat can no longer be decrypted.
        /// </summary>
        private const string SaveKeySeed = "SAVE_KEY_PLACEHOLDER";
        /// <summary>
        /// Hex text for the IV, turned into 16 bytes by HexStringToBytes in both the read and the
        /// write path.
        /// </summary>
        private const string SaveIV = "00000000000000000000000000000000";

        /// <summary>
        /// One container per form instance, so cookies set by one login request are sent on later
        /// ones. LoginWithCookie reads its result from this container.
        /// </summary>
        private System.Net.CookieContainer cookie = new System.Net.CookieContainer();
        /// <summary>
        /// Called from the worker thread with the user name and a success flag. On success,
        /// credentials are saved and the form closes only when this callback is assigned.
        /// </summary>
        public Action<string, bool> ChangeUserPicture;

        public FrmLogin()
        {
            InitializeComponent();
            // Runs once when the form is first shown, so the controls exist before auto-login
            // reads them.
            Load += (o, e) =>
             {
                 this.lbl_Project.Text = Global.SoftName + "V1.1____青山小鹿";
                 AutoScaleMode = AutoScaleMode.None;
                 FormBorderStyle = FormBorderStyle.FixedDialog;
                 SizeGripStyle = SizeGripStyle.Hide;
                 MinimizeBox = false;
                 MaximizeBox = false;
                 // The same relative path that ReadSaveInfor reads and SaveInforToFile writes, so
                 // it resolves against the current working directory.
                 if (File.Exists("None.dat"))
                 {
                     ReadSaveInfor();
                     DoLogin();
                 }
             };
        }

        private void button1_Click(object o, EventArgs e)
        {
            DoLogin();
        }

        /// <summary>
        /// Both buttons are disabled first, so a second click cannot start a parallel attempt.
        /// Login re-enables them in its finally block. IsBackground lets the process exit while a
        /// request is still pending.
        /// </summary>
        private void DoLogin()
        {
            button1.Enabled = false;
            button2.Enabled = false;
            System.Threading.Thread thread;
            thread = new System.Threading.Thread(Login);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Same start-up as DoLogin, but runs the cookie-based LoginWithCookie instead.
        /// </summary>
        private void btnCookieLogin_Click(object o, EventArgs e)
        {
            button1.Enabled = false;
            button2.Enabled = false;
            System.Threading.Thread thread;
            thread = new System.Threading.Thread(LoginWithCookie);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Modal, so the login form waits until registration is closed.
        /// </summary>
        private void button2_Click(object o, EventArgs e)
        {
            FrmRegister frm_Register = new FrmRegister();
            frm_Register.ShowInTaskbar = false;
            frm_Register.StartPosition = FormStartPosition.CenterParent;
            frm_Register.ShowDialog();
        }

        /// <summary>
        /// Runs on the worker thread that DoLogin starts. Success is decided only by a non-empty
        /// token in the reply. Any exception, whether from the network or from parsing, is handled
        /// as a failed login.
        /// </summary>
        private void Login()
        {
            try
            {
                var usr = this.txt_Username.Text.Trim();
                var pwd = this.txt_password.Text;
                // Global.Postdate takes the escaped user name as {0} and the password as {1}.
                // Escaping keeps characters such as '&' from breaking the form body, for example
                // "a&b" becomes "a%26b".
                string postData = string.Format(Global.Postdate, Uri.EscapeDataString(usr), Uri.EscapeDataString(pwd));

                var url = Global.HOST + "/user/login";
                HttpContext context = new HttpContext();
                HttpHelper.ExecuteWithCookie(context, "POST", url, cookie, true, postData);
                using (System.IO.StreamReader reader = new System.IO.StreamReader(context.Response.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    var result = reader.ReadToEnd();
                    // The reply is parsed with regular expressions, not a JSON parser. If a field
                    // is missing, Groups[1].Value is an empty string; for "details" that gives a
                    // one-element array holding "". Example: "details":"x,y" gives ["x","y"].
                    var pattern = "\"details\":\"(.*?)\"";
                    var details = Regex.Match(result, pattern).Groups[1].Value.Split(',');
                    pattern = "\"token\":\"(.*?)\"";
                    Global.User.Token = Regex.Match(result, pattern).Groups[1].Value;
                    pattern = "\"level\":\"(.*?)\"";
                    var userLevel = Regex.Match(result, pattern).Groups[1].Value;
                    // Convert.ToInt16 throws FormatException on an empty string, so a reply
                    // without "level" ends in the catch block even when a token was present.
                    Global.User.Level = Convert.ToInt16(userLevel);
                    if (!string.IsNullOrEmpty(Global.User.Token))
                    {
                        Global.User.UserName = usr;
                        Global.User.Details = new List<string>();
                        for (int i = 0; i < details.Length; i++)
                        {
                            Global.User.Details.Add(details[i]);
                        }
                        if (ChangeUserPicture != null)
                        {
                            ChangeUserPicture(Global.User.UserName, true);
                            Global.MESSAGE = "";
                            // Saved only after a successful login, so None.dat always holds the
                            // last credentials that worked.
                            SaveInforToFile(usr, pwd);
                            // Close must run on the UI thread, and this method runs on the worker
                            // thread.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new Action(Close));
                            }
                            else
                                this.Close();
                        }
                    }
                    else
                    {
                        if (ChangeUserPicture != null)
                            ChangeUserPicture(Global.User.UserName, false);
                        if (lbl_UserMessage.InvokeRequired)
                            lbl_UserMessage.Invoke(new Action(() =>
                            {
                                this.lbl_UserMessage.Text = "账号密码有误";
                            }));
                        else
                            this.lbl_UserMessage.Text = "账号密码有误";
                        // Cleared so a failed attempt leaves no token or level from an earlier
                        // reply.
                        Global.User.Token = null;
                        Global.User.Level = 0;
                    }
                }
            }
            catch
            {
                // Any failure along the way, such as a network error, a missing level or a bad
                // reply, ends up here.
                if (ChangeUserPicture != null)
                {
                    ChangeUserPicture(Global.User.UserName, false);
                    if (lbl_UserMessage.InvokeRequired)
                        lbl_UserMessage.Invoke(new Action(() =>
                        {
                            this.lbl_UserMessage.Text = "账号密码有误";
                        }));
                    Global.User.Token = null;
                    Global.User.Level = 0;
                }
            }
            finally
            {
                // Runs after success, failure and exceptions alike, so the buttons that DoLogin
                // disabled are turned back on.
                if (button1.InvokeRequired)
                    this.button1.Invoke(new Action(() =>
                    {
                        this.button1.Enabled = true;
                    }));
                if (button2.InvokeRequired)
                    this.button2.Invoke(new Action(() =>
                    {
                        this.button2.Enabled = true;
                    }));
            }
        }

        /// <summary>
        /// Posts to /home/login and decides success from the cookies the server sets in the shared
        /// container, not from the reply body. Only the detail list is read from the body.
        /// </summary>
        private void LoginWithCookie()
        {
            try
            {
                var usr = this.txt_Username.Text.Trim();
                var pwd = this.txt_password.Text;
                string postData = string.Format(Global.Postdate, Uri.EscapeDataString(usr), Uri.EscapeDataString(pwd));

                var url = Global.HOST + "/home/login";
                HttpContext context = new HttpContext();
                HttpHelper.ExecuteWithCookie(context, "POST", url, cookie, true, postData);
                // Gives the cookies for the host as one "name=value; name2=value2" string.
                string cookieString = cookie.GetCookieHeader(new Uri(Global.HOST));
                if (!string.IsNullOrEmpty(cookieString) && cookieString.Contains("email") && cookieString.Contains("ajkUserName"))
                {
                    // Takes the value up to the next ';'. Example: "ajkUserName=bob;
                    // ajkUserLevel=3" gives "bob", and the level pattern below gives "3".
                    var pattern = "ajkUserName=([^;]*)";
                    var userName = System.Text.RegularExpressions.Regex.Match(cookieString, pattern).Groups[1].Value;
                    Global.User.Token = userName;
                    pattern = @"ajkUserLevel=([^;]*)";
                    var userLevel = System.Text.RegularExpressions.Regex.Match(cookieString, pattern).Groups[1].Value;
                    // An empty or non-numeric level throws here and goes to the catch block.
                    Global.User.Level = Convert.ToInt16(userLevel);
                    if (string.IsNullOrEmpty(Global.User.Token))
                    {
                        if (ChangeUserPicture != null)
                            ChangeUserPicture(Global.User.UserName, false);
                        if (lbl_UserMessage.InvokeRequired)
                            lbl_UserMessage.Invoke(new Action(() =>
                            {
                                this.lbl_UserMessage.Text = "账号密码有误";
                            }));
                        else
                            this.lbl_UserMessage.Text = "账号密码有误";
                        Global.User.Token = null;
                        Global.User.Level = 0;
                        return;
                    }
                    // The body is read only after the cookie check has passed.
                    using (StreamReader reader = new StreamReader(context.Response.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        string html = reader.ReadToEnd();

                        // Lazy capture up to the first quote followed by a comma. Example:
                        // Id="12", gives "12".
                        var re = new Regex("Id=\"(.*?)\",");
                        var matches = re.Matches(html);
                        Global.User.Details = new List<string>();
                        foreach (Match m in matches)
                        {
                            Global.User.Details.Add(m.Groups[1].Value);
                        }
                    }
                    if (ChangeUserPicture != null)
                    {
                        ChangeUserPicture(Global.User.UserName, true);
                        Global.MESSAGE = "";
                        SaveInforToFile(usr, pwd);
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(Close));
                        }
                        else
                            this.Close();
                    }
                }
                else if (ChangeUserPicture != null)
                {
                    ChangeUserPicture(Global.User.UserName, false);
                    if (lbl_UserMessage.InvokeRequired)
                        lbl_UserMessage.Invoke(new Action(() =>
                        {
                            this.lbl_UserMessage.Text = "账号密码有误";
                        }));
                    else
                        this.lbl_UserMessage.Text = "账号密码有误";
                    Global.User.Token = null;
                    Global.User.Level = 0;
                }
            }
            catch
            {
                if (ChangeUserPicture != null)
                {
                    ChangeUserPicture(Global.User.UserName, false);
                    if (lbl_UserMessage.InvokeRequired)
                        lbl_UserMessage.Invoke(new Action(() =>
                        {
                            this.lbl_UserMessage.Text = "账号密码有误";
                        }));
                    Global.User.Token = null;
                    Global.User.Level = 0;
                }
            }
            finally
            {
                if (button1.InvokeRequired)
                    this.button1.Invoke(new Action(() =>
                    {
                        this.button1.Enabled = true;
                    }));
                if (button2.InvokeRequired)
                    this.button2.Invoke(new Action(() =>
                    {
                        this.button2.Enabled = true;
                    }));
            }

        }
        /// <summary>
        /// Inverts SaveInforToFile: Base64 decode, Rijndael CBC with PKCS7 under the shared key and
        /// IV, UTF-8 decode, then split on Global.GUID into user name and password. Any error, such
        /// as a corrupt file or no separator, is swallowed and leaves the text boxes unchanged.
        /// </summary>
        public void ReadSaveInfor()
        {
            try
            {
                if (File.Exists("None.dat"))
                {
                    var buf = File.ReadAllText("None.dat");

                    System.Security.Cryptography.RijndaelManaged rijndaelManaged = new System.Security.Cryptography.RijndaelManaged();
                    //获得密钥
                    rijndaelManaged.Key = HexStringToBytes(GetMd5(SaveKeySeed));
                    rijndaelManaged.IV = HexStringToBytes(SaveIV);
                    rijndaelManaged.Mode = System.Security.Cryptography.CipherMode.CBC;
                    rijndaelManaged.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                    byte[] encryptedData = Convert.FromBase64String(buf);
                    System.Security.Cryptography.ICryptoTransform transform = rijndaelManaged.CreateDecryptor();
                    //解密数据
                    byte[] plain = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                    //转换为字符串
                    string decodedString = System.Text.Encoding.UTF8.GetString(plain);
                    // Only parts 0 and 1 are used. With no separator, index 1 throws and the catch
                    // block takes over.
                    var decodeData = decodedString.Split(new string[] { Global.GUID }, StringSplitOptions.None);

                    this.txt_Username.Text = decodeData[0];
                    this.txt_password.Text = decodeData[1];
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes username + Global.GUID + password encrypted and in Base64, replacing any earlier
        /// file. Errors are swallowed, so a failed save does not affect the login that triggered
        /// it.
        /// </summary>
        private void SaveInforToFile(string username, string pwd)
        {
            try
            {
                var data = username + Global.GUID + pwd;
                System.Security.Cryptography.RijndaelManaged rijndaelManaged = new System.Security.Cryptography.RijndaelManaged();
                //获得密钥
                rijndaelManaged.Key = HexStringToBytes(GetMd5(SaveKeySeed));
                rijndaelManaged.IV = HexStringToBytes(SaveIV);
                rijndaelManaged.Mode = System.Security.Cryptography.CipherMode.CBC;
                rijndaelManaged.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                // Despite its name, encryptedData holds the UTF-8 plaintext here, and plain
                // receives the ciphertext.
                byte[] encryptedData = System.Text.Encoding.UTF8.GetBytes(data);
                System.Security.Cryptography.ICryptoTransform transform = rijndaelManaged.CreateEncryptor();
                //加密数据
                byte[] plain = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                var encodedString = Convert.ToBase64String(plain);
                File.WriteAllText("None.dat", encodedString);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Always returns 16 bytes, filled from the start with one byte per pair of hex digits.
        /// Bytes past v.Length / 2 stay zero. Example: "0A1F" gives 0x0A, 0x1F and then fourteen
        /// zeros. An input longer than 32 characters would index past the array and throw.
        /// </summary>
        private byte[] HexStringToBytes(string v)
        {
            byte[] bytes = new byte[16];
            for (int i = 0; i < v.Length / 2; i++)
            {
                bytes[i] = Convert.ToByte(v.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Each hash byte is formatted with "X" and no zero padding, so 0x0A becomes "A" and 0xFF
        /// becomes "FF", and the result is 16 to 32 characters long. HexStringToBytes then pairs
        /// the digits as they come, and the file key depends on this exact format.
        /// </summary>
        public static string GetMd5(string pwd)
        {
            string strAfter = "";
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] buffer = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(pwd));
                for (int i = 0; i < buffer.Length; ++i)
                {
                    strAfter += buffer[i].ToString("X");//大些没有变小的
                }
            }
            return strAfter;
        }

        /// <summary>
        /// Opens Frm_User as a modal dialog.
        /// </summary>
        private void 强制刷新CtrlF5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Frm_User frm_User = new Frm_User();
            frm_User.ShowDialog();
        }
    }
}
