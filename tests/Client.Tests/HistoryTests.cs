/*
 * Drives the history window through MainWindow, which writes the history file with its prepare
 * action and then logs in over a fresh data folder. ShowHistory opens the frmHistory1 child, Grid
 * and Queries read its grid, and Click presses a toolbar button by its label in the current
 * language. Each test then checks the grid, Global.SpravHistory and the message boxes that
 * MainWindow collected. Because the class is in the "Global state" collection, xUnit never runs it
 * alongside the other classes of that collection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Client.Tests
{
    // The query history (frmHistory1) as the main window opens it, after login.
    [Collection("Global state")]
    public class HistoryTests
    {
        static frmHistory1 ShowHistory(MainWindow window)
        {
            window.Main.ShowHistoryForm();
            return window.Main.MdiChildren.OfType<frmHistory1>().Single();
        }

        static ELGrid Grid(frmHistory1 history) { return FormHelpers.Find<ELGrid>(history); }

        // the rows of queries, without the period titles (which have no count)
        static DataGridViewRow[] Queries(frmHistory1 history) { return Grid(history).Rows.Cast<DataGridViewRow>().Where(r => r.Cells[3].Value != null).ToArray(); }

        static void Click(frmHistory1 history, string[] button)
        {
            // Button labels are arrays indexed by Localizable.lang, and Single fails the test if
            // no toolbar item, or more than one, carries that text.
            ToolStripItem item = FormHelpers.Find<ToolStrip>(history).Items.Cast<ToolStripItem>().Single(i => i.Text == button[Localizable.lang]);
            // A ToolStripItem does nothing on PerformClick while it is disabled, so this check
            // makes such a test fail with the button's label instead.
            Assert.True(item.Enabled, button[Localizable.lang]);
            item.PerformClick();
        }

        // one query a day, at noon, over the six weeks before today: q1 yesterday, q42 the oldest
        static void QueriedEachDay()
        {
            HistoryItems history = new HistoryItems();
            for (int day = 1; day <= 42; day++)
                history.Items.Add(new HistoryItem(new AS.SearchQuery { Name = "q" + day, Visible = 1 }, day) { Date = DateTime.Today.AddDays(-day).AddHours(12) });
            history.Save(Global.SpravHistoryPath);
        }

        [Fact]
        public void EachQueryIsListedOnceAndSeveralSelectedAreRemovedAtOnce()
        {
            using (MainWindow window = new MainWindow(QueriedEachDay))
            {
                frmHistory1 history = ShowHistory(window);
                // each in one period, on any day of a month
                DataGridViewRow[] rows = Queries(history);
                Assert.Equal(42, rows.Length);

                // a click on the bottom query, a Ctrl+click on the top one and one on its period
                // title, Remove, Yes
                Grid(history).CurrentCell = rows[41].Cells[2];
                rows[0].Selected = true;
                Grid(history).Rows[rows[0].Index - 1].Selected = true;
                // The form's private timer handler is called at once, so whatever it does on a
                // tick with this selection is done before Remove is pressed.
                typeof(frmHistory1).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(history, new object[] { null, EventArgs.Empty });
                window.Reply = DialogResult.Yes;
                Click(history, Localizable.frmHistory.Remove);
                // Exactly one message box was shown, the remove warning, and MainWindow answered
                // it with Reply, which is Yes here.
                Assert.Equal(new[] { Localizable.frmHistory.WarningMessageRemove[Localizable.lang] }, window.Messages);
                // Of the 42 queries, the two that were selected, q1 and q42, are gone. Range(2,
                // 40) gives q2 to q41, in the saved order, and the title row selected with them
                // removed nothing.
                Assert.Equal(Enumerable.Range(2, 40).Select(d => "q" + d), Global.SpravHistory.Items.Select(i => i.Query.Name));
                Assert.Equal(40, Queries(history).Length);
            }
        }

        [Fact]
        public void ARerunQueryIsRecordedWithTheCountItFindsNow()
        {
            // a query that found 7 documents when it was run
            Action queried = () =>
            {
                HistoryItems history = new HistoryItems();
                // This is the text that ServerTests shows finding documents 2, 3, 5, 8 and 9 on
                // the server, recorded here with a count of 7.
                history.AddItem(new AS.SearchQuery { Txt = "надзорн ИЛИ Комиссар ИЛИ процентов", Visible = 1 }, 7);
                history.Save(Global.SpravHistoryPath);
            };
            using (MainWindow window = new MainWindow(queried))
            {
                frmHistory1 history = ShowHistory(window);
                Grid(history).CurrentCell = Queries(history)[0].Cells[2];
                Click(history, Localizable.frmHistory.Send);
                // The rerun finds 5 documents, and the result list, the history item and its grid
                // cell all carry 5 instead of 7.
                Assert.Equal(5, window.Main.MdiChildren.OfType<frmDocList>().Single().SearchResponse.TotalDocs);
                Assert.Equal(5, Global.SpravHistory.Items.Single().TotalDocs);
                Assert.Equal(5, Queries(history).Single().Cells[3].Value);
            }
        }

        [Fact]
        public void TheDocumentCodeIsSeparatedFromTheFieldBeforeItInTheTitleAndTheHistory()
        {
            using (MainWindow window = new MainWindow())
            {
                // Send from the extended search with a document number and code
                AS.SearchQuery query = new AS.SearchQuery { DocNumber = "125(I)/2018", Id = 6, Visible = 1, MaxResultNumber = 50 };
                AS.SearchResult found = Global.nc.FindDocuments(query);
                window.Main.ShowSearchDocListForm(found, query, false);
                Global.SpravHistory.AddItem(query, found.TotalDocs);

                Assert.Equal(Localizable.frmDocList.SearchTitle[Localizable.lang] + Localizable.frmDocList.DocNumber[Localizable.lang] + " 125(I)/2018 | "
                    + Localizable.frmDocList.DocId[Localizable.lang] + " 6", window.Main.MdiChildren.OfType<frmDocList>().Single().Text);
                string number = Localizable.frmDocList.DocNumber[Localizable.lang], code = Localizable.frmDocList.DocId[Localizable.lang];
                // In the history, each label is cut before its colon and joined to its value by a
                // dash, one field per line. In the title, the fields are split by a bar.
                Assert.Equal(number.Substring(0, number.IndexOf(':')) + " — 125(I)/2018\n" + code.Substring(0, code.IndexOf(':')) + " — 6",
                    Global.SpravHistory.Items[0].FormatStringForGrid());
            }
        }
    }
}
