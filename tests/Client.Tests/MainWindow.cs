using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Client.Tests
{
    /// <summary>
    /// The program's main window over a data folder of its own, opened as Program.Main opens it:
    /// its Load logs in through the login dialog, which the user answers user/user, or with each
    /// of the given logins in turn (and cancels when they are used up); the demo notice is closed. Every message box shown on this thread meanwhile, and while the test acts,
    /// is read into Messages and answered Reply (or OK).
    /// </summary>
    sealed class MainWindow : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "clienttests-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        /// <summary>The user's answer to a question (a message box with No).</summary>
        public DialogResult Reply = DialogResult.No;
        public readonly MDIMain Main;
        readonly System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 50 };
        int logins;
        readonly string[] users;

        /// <param name="prepare">writes files into the data folder (Global.Sprav*Path) before the login</param>
        /// <param name="users">the logins given to the login dialog, each with its name in lower case as password</param>
        public MainWindow(Action prepare = null, params string[] users)
        {
            this.users = users.Length > 0 ? users : new[] { "user" };
            Directory.CreateDirectory(dir);
            Global.DataFolderPath = dir;
            Global.ConfigFilePath = Path.Combine(dir, "setup.ini");
            Global.UpdateFolderPath = Path.Combine(dir, "Update");
            Global.Options.Address.Clear();
            Global.Options.Address.Add(StandInServer.Url);
            if (prepare != null) prepare();
            user.Tick += (s, e) => Answer();
            user.Start();
            Main = new MDIMain();
            Main.Show();
            Application.DoEvents();
        }

        void Answer()
        {
            List<Form> shown;
            try { shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList(); }
            catch (InvalidOperationException) { return; }   // changed by another thread: next tick
            foreach (Form f in shown)
            {
                if (f is frmLogin)
                {
                    string login = logins < users.Length ? users[logins++] : null;
                    f.Controls.Find("textBox1", true)[0].Text = login;
                    f.Controls.Find("textBox2", true)[0].Text = login == null ? null : login.ToLower();
                    ((Button)f.Controls.Find(login != null ? "ELBOK" : "ELBCancel", true)[0]).PerformClick();
                }
                else if (f is frmDemoInform)
                    f.DialogResult = DialogResult.OK;
                else if (f.GetType().Name == "MessageBoxForm")
                    Messages.Add(CloseMessage(f, Reply));
            }
        }

        /// <summary>
        /// The message box that code on a pool thread shows, waited for up to 5 s (null if none).
        /// That thread adds the box to OpenForms while this one reads it: a read that meets the
        /// change is tried again.
        /// </summary>
        public static Form WaitForMessageBox()
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(50))
            {
                try
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null) return box;
                }
                catch (InvalidOperationException) { }
            }
            return null;
        }

        /// <summary>The text of a message box, which is then answered (No, or OK where there is no No).</summary>
        public static string CloseMessage(Form box, DialogResult answer)
        {
            string text = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
            box.Invoke(new Action(() => box.DialogResult = answer));
            return text;
        }

        public void Dispose()
        {
            user.Stop();
            user.Dispose();
            Main.Dispose();
            Global.nc.Logout();
            Directory.Delete(dir, true);
        }
    }
}
