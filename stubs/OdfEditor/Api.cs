// Stand-in for the outside OdfEditor library: the document API of the viewer (Api, Document,
// Selection, FindQuery) and its editor-wide options. The work is done by the Editor control.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using AODL.Document.Content;
using AODL.Document.Content.Tables;
using AODL.Document.TextDocuments;

namespace OdfEditor
{
    public static class Global
    {
        public static class Options
        {
            public static Color SelectionColor = Color.FromArgb(100, 63, 160, 255);
            /// <summary>Most paragraphs Selection.Copy puts on the clipboard.</summary>
            public static int MaxCopy = 50;
        }
    }
}

namespace OdfEditor.EditorCore.Api
{
    /// <summary>Asked before a print started from the preview; false cancels it.</summary>
    public delegate bool PrintRequestHandler(object sender);

    public class FindQuery
    {
        public string Text { get; set; }
        public bool MatchCase { get; set; }
        public bool Forward { get; set; }
        /// <summary>Search from the start (forward) or the end (backward) instead of the selection.</summary>
        public bool SearchAtStart { get; set; }
    }

    public class Api
    {
        internal Api(Editor editor)
        {
            Document = new Document(editor);
            Selection = new Selection(editor);
        }

        public Document Document { get; private set; }
        public Selection Selection { get; private set; }
    }

    public class Document
    {
        readonly Editor ed;

        internal Document(Editor editor)
        {
            ed = editor;
        }

        /// <summary>Shows an ODF text package.</summary>
        public void OpenDoc(Stream stream)
        {
            TextDocument doc = new TextDocument();
            doc.Load(stream);
            ed.SetDoc(doc);
        }

        /// <summary>"" shows an empty document; otherwise the package file of that name.</summary>
        public void OpenDoc(string fileName)
        {
            if (fileName == "")
                NewDoc();
            else
                using (Stream s = File.OpenRead(fileName))
                    OpenDoc(s);
        }

        public void NewDoc()
        {
            ed.SetDoc(new TextDocument());
        }

        /// <summary>The document shown; after changing it, CreateView shows the changes.</summary>
        public TextDocument Doc
        {
            get { return ed.doc; }
        }

        public bool Visible
        {
            get { return ed.show; }
            set { ed.show = value; ed.Invalidate(); }
        }

        /// <summary>Kept for the callers; this stand-in never edits.</summary>
        public bool EditMode { get; set; }

        public void CreateView()
        {
            ed.Build();
        }

        public void GotoBookmark(string bookmark)
        {
            int pos;
            if (bookmark != null && ed.marks.TryGetValue(bookmark, out pos))
                ed.ShowPos(pos, true);
        }

        /// <summary>Marks every occurrence of the words (any case), replacing earlier marks.</summary>
        public void HilightText(List<string> words)
        {
            ed.terms = words;
            ed.Mark();
        }

        public void ClearHilight()
        {
            HilightText(null);
        }

        /// <summary>The first paragraph not scrolled above the view; -1 when there is none.</summary>
        public int FirstVisibleParagraphNumber
        {
            get { return ed.FirstVisible(); }
        }

        public void SetPosition(int paragraphNumber)
        {
            ed.SetPosition(paragraphNumber);
        }

        public bool Find(FindQuery query)
        {
            return ed.Find(query);
        }

        public Table GetFirstTable()
        {
            foreach (IContent c in ed.doc.Content)
                if (c is Table)
                    return (Table)c;
            return null;
        }

        public void Print(string docName, PageSettings pageSettings)
        {
            ed.Print(docName, pageSettings, null, false);
        }

        public void PrintPreview(string docName, PageSettings pageSettings, PrintRequestHandler printRequest)
        {
            ed.Print(docName, pageSettings, printRequest, true);
        }
    }

    public class Selection
    {
        readonly Editor ed;

        internal Selection(Editor editor)
        {
            ed = editor;
        }

        public void SelectAll()
        {
            ed.SetSel(0, ed.text.Length);
        }

        public void Unselect()
        {
            ed.SetSel(0, 0);
        }

        public string Text()
        {
            return ed.SelText(int.MaxValue);
        }

        public bool IsMarked()
        {
            return ed.selA != ed.selB;
        }

        public int GetMarkedParagraphCount()
        {
            return ed.MarkedParagraphs();
        }

        /// <summary>Puts the selected text (at most Global.Options.MaxCopy paragraphs) on the clipboard.</summary>
        public void Copy()
        {
            if (IsMarked())
                Clipboard.SetText(ed.SelText(Global.Options.MaxCopy));
        }
    }
}
