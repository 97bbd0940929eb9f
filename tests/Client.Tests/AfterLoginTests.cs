/*
 * Checks what a MainWindow does once its login completes or is cancelled: new links on watched
 * documents are reported, tools are enabled after a full login that follows a demo session, the
 * glossary and support pages open with no connection, the per-account history files are written,
 * and the update check shows its messages. Files are written by the setup action passed to
 * MainWindow before the window opens. The private Login method is called by reflection to start a
 * second session in the same window. The update tests point Global.UpdateURL at a temporary folder
 * and answer the message box that appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// xUnit runs tests of the same collection one at a time, which these tests need because they
    /// all read and change the static Global lists and options.
    /// </summary>
    [Collection("Global state")]
    public class AfterLoginTests
    {
        [Fact]
        public void WatchedDocumentWithANewLinkIsReportedAfterLogin()
        {
            // Watched before the login: document 1 in "Налоги" before document 3 amended it, and
            // document 2 in "НДС & акцизы" with its repeal by document 4 already accepted.
            Action watchList = () =>
            {
                OnControlItems watched = new OnControlItems();
                watched.Items.Add(new OnControlItem(1, new FavoriteItem { Id = 2, Name = "Налоги", IsFolder = true }));
                OnControlItem vat = new OnControlItem(2, new FavoriteItem { Id = 3, Name = "НДС & акцизы", IsFolder = true });
                vat.NewLinks.Add(new AS.DocLinkItem { DocId = 4, LinkType = 3 });
                // Accepting the repeal here leaves this entry with no pending link, so only the
                // "Налоги" entry should produce a message after login.
                vat.AcceptAllNewLinks();
                watched.Items.Add(vat);
                watched.Save(Global.SpravToControlPath);
            };

            using (MainWindow window = new MainWindow(watchList))
            {
                Assert.True(Global.nc.ConnectionState.Connected);
                // Exactly one message is expected: the amendments prefix followed by the folder
                // name and a CRLF, so the accepted link in the other folder must stay silent.
                Assert.Equal(new[] { Localizable.Messages.Amendments[Localizable.lang] + "Налоги\r\n" }, window.Messages);
                // The watch on document 2 in folder 3 must survive the login that loaded the list.
                Assert.NotNull(Global.SpravControl.GetItem(2, 3));
            }
        }

        [Fact]
        public void FullLoginAfterADemoSessionEnablesAnalyticsAndDigest()
        {
            using (MainWindow window = new MainWindow(null, "demo", "user"))
            {
                ToolStripItem[] tools = { Tool(window, "tsbAnalytics"), Tool(window, "tsbDigest") };
                Assert.True(Global.IsDemo);
                Assert.All(tools, t => Assert.False(t.Enabled));

                // the session ends; the user logs in again, as user
                Global.nc.Logout();
                // Login is non-public, so it is found and invoked by reflection on the main form,
                // with no arguments.
                typeof(MDIMain).GetMethod("Login", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window.Main, null);
                Assert.False(Global.IsDemo);
                Assert.All(tools, t => Assert.True(t.Enabled));
            }
        }

        [Fact]
        public void GlossaryAndSupportOpenWhenTheLoginWasCancelled()
        {
            // The single null login entry is the case the test name calls a cancelled login; the
            // next assert confirms that no connection exists.
            using (MainWindow window = new MainWindow(null, new string[] { null }))
            {
                Assert.False(Global.nc.ConnectionState.Connected);
                window.Main.ShowGlossaryForm("");
                frmGlossary glossary = window.Main.MdiChildren.OfType<frmGlossary>().Single();
                // its search box as wide as the form makes it
                Assert.Equal(200, ((ToolStripTextBox)FormHelpers.Find<ToolStrip>(glossary).Items["toolStripTextBox1"]).TextBox.Width);
                Exception thrown = null;
                // Exceptions thrown in UI event handlers are routed to Application.ThreadException
                // instead of propagating to this call, so the handler records any such exception
                // for the assert below.
                ThreadExceptionEventHandler fault = (s, e) => thrown = e.Exception;
                Application.ThreadException += fault;
                try { window.Main.ShowSupportForm(); }
                finally { Application.ThreadException -= fault; }
                Assert.Null(thrown);
                // With no login, Global.SupportURL may be unset; frmSupport_Load then leaves the
                // browser empty, and the form must still open exactly once.
                Assert.Single(window.Main.MdiChildren.OfType<frmSupport>());
            }
        }

        static void QueriedBefore()
        {
            // One history file per list set: history.dat for the default prefix and history_en.dat
            // for the English one. Each query text ends with the prefix, so the loaded list shows
            // which file was read.
            foreach (string prefix in new[] { "", "_en" })
            {
                HistoryItems history = new HistoryItems();
                history.AddItem(new AS.SearchQuery { Txt = "налог" + prefix, Visible = 1 }, 3);
                history.Save(Path.Combine(Global.DataFolderPath, "history" + prefix + ".dat"));
            }
        }

        static string Saved(string file) { return File.ReadAllText(Path.Combine(Global.DataFolderPath, file)); }

        [Fact]
        public void ListsAreWrittenAsTheyAreBeforeAnotherLoginAndAtExit()
        {
            using (MainWindow window = new MainWindow(QueriedBefore, "user", "User_EN"))
            {
                // History > Remove all, then the session ends and the user logs in again, as
                // User_EN: the account user_en, with the English set of lists
                Global.SpravHistory.Items.Clear();
                Global.nc.Logout();
                typeof(MDIMain).GetMethod("Login", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window.Main, null);
                // The account name User_EN selects the English list set, whose prefix is "_en".
                Assert.Equal("_en", Global.Options.dbPref);
                // The default history was cleared before the second login, so it must be written
                // out empty rather than left as QueriedBefore wrote it.
                Assert.Equal("", Saved("history.dat"));
                Assert.Equal("налог_en", Global.SpravHistory.Items.Single().Query.Txt);

                Global.SpravHistory.Items.Clear();
                window.Reply = DialogResult.Yes;
                window.Main.Close();
                Assert.Equal("", Saved("history_en.dat"));
                // Resets the list set so later tests in the collection start with the default
                // files.
                Global.Options.dbIndex = 0;
                Global.Options.dbPref = "";
            }
        }

        [Fact]
        public void ARunWithNoLoginLeavesTheListFilesAsTheyAre()
        {
            using (MainWindow window = new MainWindow(QueriedBefore, new string[] { null }))
            {
                // With no login, exit must not rewrite the file, so its text before and after
                // closing is compared.
                string before = Saved("history.dat");
                window.Reply = DialogResult.Yes;
                window.Main.Close();
                Assert.Equal(before, Saved("history.dat"));
            }
        }

        static ToolStripItem Tool(MainWindow window, string name)
        {
            // Toolbar buttons are private fields of MDIMain and are read by reflection.
            return (ToolStripItem)typeof(MDIMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.Main);
        }

        [Fact]
        public void UpdateCheckOffersAVersionNewerThanTheClient()
        {
            string newer = Version(0, +1);
            string offer = CheckForUpdates(newer, false);
            Assert.Equal(Localizable.Messages.UpdatesFound1[Localizable.lang] + newer + Localizable.Messages.UpdatesFound2[Localizable.lang], offer);
        }

        [Fact]
        public void UpdateCheckOnRequestFindsNothingNewerInAnOlderVersion()
        {
            string older = Version(-1, +1);
            Assert.Equal(Localizable.Messages.UpdatesNotFound[Localizable.lang], CheckForUpdates(older, true));
        }

        // The client's version (the test host's here) with its first two numbers moved: from 1.0.0,
        // (0, +1) gives 1.1 and (-1, +1) gives 0.1.
        static string Version(int major, int minor)
        {
            // Takes the first two dot-separated numbers of the product version; those two parts
            // must be integers.
            string[] version = Application.ProductVersion.Split('.');
            return (int.Parse(version[0]) + major) + "." + (int.Parse(version[1]) + minor);
        }

        // The check after login, or Service > Update (showNotify), against a folder holding
        // version.txt; returns the message the user is shown, answered No (or OK).
        static string CheckForUpdates(string version, bool showNotify)
        {
            // A fresh folder per call, named with a 32-hex-digit GUID without hyphens, so runs
            // never share update files.
            string dir = Path.Combine(Path.GetTempPath(), "clienttests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "version.txt"), version + "\r\n");
            // The update source is this folder as a file: URI ending in a slash; version.txt
            // written above sits directly in it.
            Global.UpdateURL = new Uri(dir + "/").AbsoluteUri;
            // The update folder is kept inside the temporary folder so the finally block deletes
            // anything placed there.
            Global.UpdateFolderPath = Path.Combine(dir, "Update");
            SynchronizationContext.SetSynchronizationContext(null);   // the download completes (and asks) on a pool thread
            try
            {
                new UpdateApp().CheckNewVersionOnServer(showNotify);
                Form message = MainWindow.WaitForMessageBox();
                Assert.NotNull(message);
                string text = MainWindow.CloseMessage(message, DialogResult.No);
                // gone before the next test looks for its own box
                for (int i = 0; i < 100 && message.IsHandleCreated; i++)
                    Thread.Sleep(50);
                // The loop waits at most 100 × 50 ms = 5 s for the box's window to go.
                return text;
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
