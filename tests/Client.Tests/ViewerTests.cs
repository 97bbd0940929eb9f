using System.IO;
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
            new WordsItems().Save(path, new[] {
                new AS.WordsItem { Id = 1, Original = "house", Translate = "^n#noun#дом", Desc = "жилое здание", Lang_Id = 2 },
                new AS.WordsItem { Id = 2, Original = "law", Translate = "закон", Lang_Id = 2 } });
            Global.SpravWords.Load(path);
            File.Delete(path);

            using (frmGlossary glossary = new frmGlossary(null))
            {
                glossary.Show();
                glossary.SetFilter("hou");
                ListBox words = FormHelpers.Find<ELListBox>(glossary);
                Assert.Equal(1, words.Items.Count);
                words.SelectedIndex = 0;

                OdfEditor.EditorCore.Api.Api api = FormHelpers.Find<OdfEditor.Editor>(glossary).Api;
                api.Selection.SelectAll();
                string shown = api.Selection.Text();
                Assert.Contains("house", shown);
                Assert.Contains("дом", shown);
                Assert.Contains("жилое здание", shown);
            }
        }
    }
}
