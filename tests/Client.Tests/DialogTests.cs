/*
 * Opens three of the client's dialogs with real controls: frmInform with and without comments,
 * frmUpdateSprav refreshing reference lists from the server the tests connect to, and frmLoadDoc
 * fetching one document. The tests run in the Global state collection, as they set
 * Global.DataFolderPath, Global.Options and Global.nc. Each test gets a temp folder of its own,
 * which Dispose removes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Client;
using Xunit;

namespace Client.Tests
{
    [Collection("Global state")]
    public class DialogTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "clienttests-" + Guid.NewGuid().ToString("N"));

        public DialogTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Depth-first search of the control tree: each control is tested before its children, and
        /// the first match wins. The result is null when nothing matches.
        /// </summary>
        static Control Find(Control parent, Func<Control, bool> match)
        {
            foreach (Control c in parent.Controls)
            {
                if (match(c)) return c;
                Control found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        // frmInform is shown the way TransparentForm.DisplayInfoWindow shows it: added to a parent
        // and made visible, which builds its controls.
        static Form ShowInform(AS.DocItem doc, Form host)
        {
            Form inform = new frmInform(doc, true, new Rectangle(0, 0, 800, 500));
            host.Controls.Add(inform);
            host.Show();
            inform.Show();
            // DoEvents handles the messages queued by showing the two forms before the test reads
            // their controls.
            Application.DoEvents();
            return inform;
        }

        [Fact]
        public void InformShowsCommentsAndNoCommentsWhenThereAreNone()
        {
            using (Form host = new Form())
            {
                // The comment is long enough to wrap over several lines in its column, which the
                // row height check below needs.
                string comment = "Amended by Act 5, which replaced articles 3 to 9, moved the transitional provisions to article 40 and repealed the annexes as from the first day of the following year";
                AS.DocItem doc = new AS.DocItem { Id = 1, Comments = new[] {
                    new AS.CommentItem { Date = new DateTime(2011, 1, 2), Comment = comment, Source = "Gazette" } } };
                DataGridView grid = (DataGridView)Find(ShowInform(doc, host), c => c is DataGridView);
                Assert.Equal(1, grid.Rows.Count);
                // Cell 1 holds the comment text and cell 2 its source.
                Assert.Equal(comment, grid.Rows[0].Cells[1].Value);
                // the row is as tall as the comment wrapped in its column
                Assert.True(grid.Rows[0].Height > 2 * grid.Rows[0].Cells[1].InheritedStyle.Font.Height, grid.Rows[0].Height + " px");
                Assert.Equal("Gazette", grid.Rows[0].Cells[2].Value);

                // A document with no Comments, shown in the same host, must get a text in the
                // current language instead of a grid.
                Form none = ShowInform(new AS.DocItem { Id = 2 }, host);
                Assert.Null(Find(none, c => c is DataGridView));
                Assert.NotNull(Find(none, c => c.Text == Localizable.Inform.NoComments[Localizable.lang]));
            }
        }

        [Fact]
        public void UpdateSpravWritesStaleListsRaisesVersionsAndLeavesCurrentListAlone()
        {
            // With the data folder set to the temp folder, the .dat files the dialog writes land
            // where the assertions read them and Dispose removes them.
            Global.DataFolderPath = dir;
            Global.Options.dbIndex = 0;
            Global.Options.dbPref = "";
            AS.OnLogin info;
            NetCore nc = StandInServer.Connect(out info);
            // A version of zero makes these six lists stale against the versions in info.
            Global.Options.Part_Ver = Global.Options.Status_Ver = Global.Options.Orgs_Ver = Global.Options.OrgsReg_Ver = 0;
            Global.Options.Press_Ver = Global.Options.Words_Ver = 0;
            // the document types are current: same version, file present
            Global.Options.DocType_Ver = info.DocType_Ver;
            // This content serves as a marker: if the list were rewritten, the file would no
            // longer match it.
            File.WriteAllText(Path.Combine(dir, "doctype.dat"), "1|kept|\r\n");

            // ShowDialog returns only when the dialog closes, and the test requires it to close
            // with OK.
            using (frmUpdateSprav f = new frmUpdateSprav(info, Tools.GetInvalidSpravCount(info), nc))
                Assert.Equal(DialogResult.OK, f.ShowDialog());

            Assert.Equal("1|kept|\r\n", File.ReadAllText(Path.Combine(dir, "doctype.dat")));
            // The nine other lists, razdel, langs and linktype among them, must each be written
            // and non-empty, although only six versions are compared below.
            foreach (string name in new[] { "parts", "status", "orgs", "orgsreg", "press", "words", "razdel", "langs", "linktype" })
                Assert.True(new FileInfo(Path.Combine(dir, name + ".dat")).Length > 0, name);
            Assert.Equal(new[] { info.Part_Ver, info.Status_Ver, info.Orgs_Ver, info.OrgsReg_Ver, info.Press_Ver, info.Words_Ver },
                new[] { Global.Options.Part_Ver, Global.Options.Status_Ver, Global.Options.Orgs_Ver, Global.Options.OrgsReg_Ver, Global.Options.Press_Ver, Global.Options.Words_Ver });
        }

        [Fact]
        public void LoadDocReturnsDocumentWithContent()
        {
            AS.OnLogin info;
            // frmLoadDoc is given only the id; the connection is set in the static Global.nc.
            Global.nc = StandInServer.Connect(out info);
            int id = 7;

            using (frmLoadDoc f = new frmLoadDoc(id))
            {
                Assert.Equal(DialogResult.OK, f.ShowDialog());
                Assert.Equal(id, f.DocEntry.DocItem.Id);
                // The loaded document's Content must hold bytes, not only its metadata.
                Assert.NotEmpty(f.DocEntry.DocItem.Content);
            }
        }
    }
}
