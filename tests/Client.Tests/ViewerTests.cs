/*
 * Opens two viewer forms outside the main window. One is the glossary, fed words from a saved file
 * and a language added to Global.SpravLangs. The other is the contents pane of document 7 from the
 * server. The tests read what the OdfEditor.Editor inside shows, or what the pane reports through
 * its callback.
 */
using System.Drawing;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Client.Tests
{
    [Collection("Global state")]
    public class ViewerTests
    {
        [Fact]
        public void GlossaryShowsTheEntryOfAWordPickedFromTheList()
        {
            string path = Path.GetTempFileName();
            // The two words are written to a temp file and read back through
            // Global.SpravWords.Load, and the file is deleted once it is loaded.
            new WordsItems().Save(path, new[] {
                new AS.WordsItem { Id = 1, Original = "house", Translate = "^n#noun#дом", Desc = "жилое здание", Lang_Id = 2 },
                new AS.WordsItem { Id = 2, Original = "law", Translate = "закон", Lang_Id = 2 } });
            Global.SpravWords.Load(path);
            File.Delete(path);
            AS.LangItem english = new AS.LangItem { Id = 2, Name = "Английский" };
            Global.SpravLangs.Items.Add(english);

            using (frmGlossary glossary = new frmGlossary(null))
            {
                glossary.Show();
                // Of the two words, only house matches hou, so the list holds one item.
                glossary.SetFilter("hou");
                ListBox words = FormHelpers.Find<ELListBox>(glossary);
                Assert.Equal(1, words.Items.Count);
                // the words of the language picked then still match the text in the box
                ToolStripComboBox languages = (ToolStripComboBox)FormHelpers.Find<ToolStrip>(glossary).Items["toolStripComboBox1"];
                languages.SelectedItem = languages.Items.Cast<ELComboBoxItem>().First(l => l.Id == 2);
                // The language is taken out of the global list again, so later tests in the
                // collection see that list as before.
                Global.SpravLangs.Items.Remove(english);
                Assert.Equal(1, words.Items.Count);
                // Picking the word fills the editor with its entry, and selecting all of it reads
                // the whole text.
                words.SelectedIndex = 0;

                OdfEditor.EditorCore.Api.Api api = FormHelpers.Find<OdfEditor.Editor>(glossary).Api;
                api.Selection.SelectAll();
                string shown = api.Selection.Text();
                Assert.Contains("house", shown);
                Assert.Contains("дом", shown);
                Assert.Contains("жилое здание", shown);
            }
        }

        [Fact]
        public void ContentsLinkClickedOpensThatPlaceOfTheDocument()
        {
            AS.OnLogin info;
            NetCore nc = StandInServer.Connect(out info);
            // OOgl comes with the document even when its content is not requested.
            byte[] contents = nc.GetDocument(7, false).DocItem.OOgl;

            using (Form host = new Form { Size = new Size(600, 400) })
            {
                frmComments comments = new frmComments(contents, new Rectangle(0, 0, 500, 300));
                int shownId = 0;
                string shownBookmark = null;
                // The callback only records what it is asked to show, so the test can read the
                // document id and bookmark afterwards.
                comments.CbShowDocView = (id, thematics, keywords, bookmark) => { shownId = id; shownBookmark = bookmark; };
                host.Controls.Add(comments);
                host.Show();
                comments.Show();
                Application.DoEvents();

                // a click on the first entry of the contents
                OdfEditor.Editor editor = FormHelpers.Find<OdfEditor.Editor>(comments);
                // A left click at 12, 12 falls on the first contents entry. The protected mouse
                // handlers of Control are called through reflection, since the editor gets no real
                // mouse input.
                MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, 12, 12, 0);
                foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { at });

                Assert.Equal(7, shownId);
                // The first entry leads to bookmark art1 of document 7 itself.
                Assert.Equal("art1", shownBookmark);
            }
        }
    }
}
