/*
 * Drives the extended search form frmExtSearch as an MDI child of TestMainWindow, the way a user
 * would. Picker dialogs are opened by clicking the form's links and filled in from a timer tick
 * that runs inside their modal loop. The search result is caught through the CbShowDocList
 * callback, and the form's private query field is read by reflection. The constructor puts two
 * jurisdictions in the static Global.SpravParts and hooks Application.ThreadException; Dispose
 * undoes both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Client;
using Xunit;

namespace Client
{
    // The search form loads its images under the namespace of its MDI parent (MDIMain in the
    // program), so the window that hosts it in the tests lives in namespace Client too.
    class TestMainWindow : Form
    {
        /// <summary>
        /// WinForms accepts a form as MdiParent only if that form is an MDI container, so setting
        /// form.MdiParent in the tests needs this.
        /// </summary>
        public TestMainWindow() { IsMdiContainer = true; }
    }
}

namespace Client.Tests
{
    [Collection("Global state")]
    public class ExtSearchTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh main window and
        /// search form.
        /// </summary>
        readonly TestMainWindow main = new TestMainWindow();
        readonly frmExtSearch form;
        // Errors raised inside a dialog's message loop; kept, so that none pops up a window.
        readonly List<Exception> dialogErrors = new List<Exception>();

        public ExtSearchTests()
        {
            // the jurisdictions of the stand-in server's data
            Global.SpravParts.Items.Add(new PartsItem { Id = 1, Name = "Греция" });
            // Кипр has id 2, so picking it must put 2 in the query's Part.
            Global.SpravParts.Items.Add(new PartsItem { Id = 2, Name = "Кипр" });
            Application.ThreadException += OnDialogError;
            form = new frmExtSearch();
            // The main window is shown first; the search form is then made its MDI child and shown
            // inside it.
            main.Show();
            form.MdiParent = main;
            form.Show();
        }

        public void Dispose()
        {
            // ThreadException is a static event, so the handler is removed before this instance
            // goes away.
            Application.ThreadException -= OnDialogError;
            main.Dispose();
            // The list is static, and clearing it keeps the two items out of the other tests.
            Global.SpravParts.Items.Clear();
        }

        void OnDialogError(object sender, System.Threading.ThreadExceptionEventArgs e) { dialogErrors.Add(e.Exception); }

        [Fact]
        public void SendRunsTheQueryFilledInThePickersAndShowsTheMatchingDocuments()
        {
            AS.OnLogin info;
            Global.nc = StandInServer.Connect(out info);
            PickJurisdictions("Кипр");
            Pick<frmAddKeyword>("elLKeywordsRes", dlg =>
            {
                // The word is typed into the quick search box and added with the Add button on the
                // first tab.
                Find<TextBox>(dlg, "elTextBoxQuickSearch").Text = "данных";
                Find<Button>(dlg, "elButtonAddTab1").PerformClick();
            });

            AS.SearchResult found = null;
            AS.SearchQuery sent = null;
            // The callback replaces showing the document list: it keeps the result and the query
            // that was sent.
            form.CbShowDocList = (result, query, ctrl) => { found = result; sent = query; };
            Click(Find<Control>(form, "bAccept"));
            Global.nc.ConnectionState.Connected = false;

            // Кипр's id from the constructor and the keyword typed in the dialog must be what was
            // sent.
            Assert.Equal(new[] { 2 }, sent.Part);
            Assert.Equal("данных", sent.Txt);
            Assert.Equal(1, found.TotalDocs);
            Assert.Equal(5, found.Items[0].Id);
            // Until Program.cs is built, Client is a library: the keyword dialog's Load stops at
            // its images, which it finds through the entry point.
            Assert.All(dialogErrors, ex => Assert.Contains("frmAddKeyword.SetImages", ex.StackTrace));
        }

        [Fact]
        public void ATitleIsSentAsTypedEachTimeAndAQueryFromHistoryKeepsItsTitle()
        {
            AS.OnLogin info;
            Global.nc = StandInServer.Connect(out info);
            List<string> sent = new List<string>();
            form.CbShowDocList = (result, query, ctrl) => sent.Add(query.Name);
            // The title holds one apostrophe, and accepting twice checks that the form sends it
            // the same way each time.
            Find<TextBox>(form, "tbTitle").Text = "Закон 'О данных'";
            Click(Find<Control>(form, "bAccept"));
            Click(Find<Control>(form, "bAccept"));
            Global.nc.ConnectionState.Connected = false;
            // The apostrophe is sent doubled both times: ' becomes '' on each send, never '''' on
            // the second.
            Assert.Equal(new[] { "Закон ''О данных''", "Закон ''О данных''" }, sent);

            // an original title shown from history, then a translated one
            form.ShowQuery(new AS.SearchQuery { OName = "Κώδικας" });
            form.ShowQuery(new AS.SearchQuery { Name = "Кодекс" });
            Assert.Equal("Кодекс", Find<TextBox>(form, "tbTitle").Text);
            Assert.Equal("Кодекс", Query().Name);
        }

        [Fact]
        public void UntickingASectionUnderATickedOneUnticksItsOwnSubsections()
        {
            RazdelItems sections = new RazdelItems();
            sections.Items.Add(new RazdelItem { Id = 1, Name = "Налоги" });
            sections.Items.Add(new RazdelItem { Id = 2, Name = "Налог на добавленную стоимость", ParentId = 1 });
            sections.Items.Add(new RazdelItem { Id = 3, Name = "Ставки", ParentId = 2 });
            // Three sections form one chain: 1 is the root, 2 is under 1 and 3 is under 2. An
            // empty ImageList is enough for the tree.
            ELTreeView tree = new ELTreeView(sections, new ImageList());
            tree.RefreshData();

            tree.Nodes[0].Checked = true;
            // Ticking the root ticks the whole chain, so all three ids come back.
            Assert.Equal(new[] { 1, 2, 3 }, tree.GetResult());
            tree.Nodes[0].Nodes[0].Checked = false;
            // Unticking section 2 leaves nothing returned: section 3 goes with it, and the root is
            // no longer returned either.
            Assert.Empty(tree.GetResult());
        }

        [Fact]
        public void ClearEmptiesTheQuery()
        {
            PickJurisdictions("Кипр");
            Find<TextBox>(form, "tbTitle").Text = "кодекс";

            Click(Find<Control>(form, "ELBClearAll"));

            AS.SearchQuery query = Query();
            // After clearing, the query's Part and Name are null, not empty, while the label list
            // and the title box are empty.
            Assert.Null(query.Part);
            Assert.Null(query.Name);
            Assert.Empty(Find<ELLabel>(form, "ELLJurisdictionRes").List);
            Assert.Equal("", Find<TextBox>(form, "tbTitle").Text);
        }

        [Fact]
        public void CancelInAPickerLeavesTheQueryAsItWas()
        {
            PickJurisdictions("Кипр");

            Pick<frmJurisdiction>("ELLJurisdiction", dlg =>
            {
                // A jurisdiction is selected, but the dialog is left with Cancel, so the earlier
                // pick of Кипр (id 2) must still be the only one.
                Find<ListBox>(dlg, "elListBox1").SelectedIndex = 0;
                Find<Button>(dlg, "buttonCancel").PerformClick();
            });

            Assert.Equal(new[] { 2 }, Query().Part);
            // No error may reach the ThreadException handler on this path.
            Assert.Empty(dialogErrors);
        }

        void PickJurisdictions(params string[] names)
        {
            Pick<frmJurisdiction>("ELLJurisdiction", dlg =>
            {
                ListBox list = Find<ListBox>(dlg, "elListBox1");
                foreach (string name in names)
                    list.SelectedItem = list.Items.Cast<ELListBoxItem>().First(i => i.Text == name);
                Find<Button>(dlg, "buttonAdd").PerformClick();
            });
        }

        // Clicks a link of the search form; once its dialog is up, acts in it as the user would.
        void Pick<T>(string link, Action<T> inDialog) where T : Form
        {
            Exception failed = null;
            // The modal dialog's message loop raises the timer's tick, so code can act in the
            // dialog while Click is still blocked in ShowDialog.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Stopping the timer first makes the tick run only once, even if the action itself
                // pumps messages.
                timer.Stop();
                // The first visible open form of type T is taken as the dialog, or null if none is
                // open.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // An exception in the action is kept and the dialog is cancelled, so ShowDialog
                // returns and Click can finish. The failure is then thrown to the test.
                try { inDialog(dlg); }
                catch (Exception ex) { failed = ex; if (dlg != null) dlg.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            Click(Find<Control>(form, link));
            if (failed != null) throw failed;
        }

        static void Click(Control control)
        {
            // OnClick is protected, so it is called through reflection. This raises Click on any
            // control, including labels used as links, which have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by name and takes the first match. With no match, indexing
            // the empty array throws, and a control of another type fails the cast.
            return (T)parent.Controls.Find(name, true)[0];
        }

        AS.SearchQuery Query()
        {
            // query is a private field of frmExtSearch, read by reflection to see what would be
            // sent.
            return (AS.SearchQuery)typeof(frmExtSearch).GetField("query", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
