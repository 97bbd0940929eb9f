// Stand-in for the outside AODL library: the text document, and a reader that fills it from an
// ODF text package (a zip holding content.xml). It reads paragraphs, headings, lists and sections
// (as their paragraphs), tables, spans, links, bookmarks, spaces, tabs and line breaks, and the
// bold, italic and colour of the styles in content.xml. Anything else is read for its text only.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using AODL.Document.Content;
using AODL.Document.Content.Tables;
using AODL.Document.Content.Text;
using AODL.Document.Styles;

namespace AODL.Document.TextDocuments
{
    public class TextDocument : IDocument
    {
        const string OfficeNs = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
        const string TextNs = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
        const string StyleNs = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
        const string FoNs = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
        const string XLinkNs = "http://www.w3.org/1999/xlink";

        public readonly ContentCollection Content = new ContentCollection();
        public readonly StyleCollection Styles = new StyleCollection();

        Dictionary<string, IStyle> byName = new Dictionary<string, IStyle>();
        bool lastSpace; // whitespace is collapsed as ODF asks: one space, none at a paragraph start

        /// <summary>Reads the package into this (new) document.</summary>
        public void Load(Stream package)
        {
            XmlDocument x = new XmlDocument();
            x.PreserveWhitespace = true;
            using (ZipArchive zip = new ZipArchive(package, ZipArchiveMode.Read, true))
            using (Stream s = zip.GetEntry("content.xml").Open())
                x.Load(s);
            foreach (XmlElement e in x.GetElementsByTagName("style", StyleNs))
            {
                ParagraphStyle st = new ParagraphStyle(this, null);
                XmlElement tp = e["text-properties", StyleNs];
                if (tp != null)
                {
                    st.TextProperties.Bold = Attr(tp, "font-weight", FoNs);
                    st.TextProperties.Italic = Attr(tp, "font-style", FoNs);
                    st.TextProperties.FontColor = Attr(tp, "color", FoNs);
                }
                byName[e.GetAttribute("name", StyleNs)] = st;
                Styles.Add(st);
            }
            foreach (XmlNode body in x.GetElementsByTagName("text", OfficeNs))
                ReadBlocks(body, Content);
        }

        static string Attr(XmlElement e, string name, string ns)
        {
            return e.HasAttribute(name, ns) ? e.GetAttribute(name, ns) : null;
        }

        IStyle StyleOf(XmlElement e)
        {
            IStyle st;
            byName.TryGetValue(e.GetAttribute("style-name", TextNs), out st);
            return st;
        }

        void ReadBlocks(XmlNode parent, ContentCollection into)
        {
            foreach (XmlNode n in parent.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e == null)
                    continue;
                if (e.LocalName == "p" || e.LocalName == "h")
                {
                    Paragraph p = e.LocalName == "h" ? new Header(this) : new Paragraph(this);
                    p.Style = StyleOf(e);
                    lastSpace = true;
                    ReadInline(e, p.TextContent);
                    into.Add(p);
                }
                else if (e.LocalName == "table")
                {
                    Table t = new Table();
                    ReadRows(e, t);
                    into.Add(t);
                }
                else
                    ReadBlocks(e, into); // lists, list items, sections, index bodies...
            }
        }

        void ReadRows(XmlNode parent, Table t)
        {
            foreach (XmlNode n in parent.ChildNodes)
            {
                if (n.LocalName != "table-row")
                {
                    if (n is XmlElement)
                        ReadRows(n, t); // header rows, row groups
                    continue;
                }
                Row r = new Row();
                foreach (XmlNode c in n.ChildNodes)
                    if (c.LocalName == "table-cell")
                    {
                        Cell cell = new Cell();
                        ReadBlocks(c, cell.Content);
                        r.Cells.Add(cell);
                    }
                t.Rows.Add(r);
            }
        }

        void ReadInline(XmlNode parent, ITextCollection into)
        {
            foreach (XmlNode n in parent.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e == null)
                {
                    if (n is XmlCharacterData && !(n is XmlComment))
                        into.Add(new SimpleText(this, Collapse(n.Value)));
                    continue;
                }
                switch (e.LocalName)
                {
                    case "span":
                        FormatedText f = new FormatedText();
                        f.Style = StyleOf(e);
                        ReadInline(e, f.TextContent);
                        into.Add(f);
                        break;
                    case "a":
                        XLink a = new XLink();
                        a.Href = e.GetAttribute("href", XLinkNs);
                        ReadInline(e, a.TextContent);
                        into.Add(a);
                        break;
                    case "bookmark":
                    case "bookmark-start":
                        Bookmark b = new Bookmark();
                        b.Name = e.GetAttribute("name", TextNs);
                        into.Add(b);
                        break;
                    // text:s, text:tab and text:line-break become plain SimpleText of spaces, a
                    // tab or a newline in this stub, unlike AODL, which gives them their own
                    // WhiteSpace, TabStop and LineBreak objects.
                    case "s":
                        int count;
                        into.Add(new SimpleText(this, new string(' ', int.TryParse(e.GetAttribute("c", TextNs), out count) ? count : 1)));
                        lastSpace = false;
                        break;
                    case "tab":
                    case "line-break":
                        into.Add(new SimpleText(this, e.LocalName == "tab" ? "\t" : "\n"));
                        lastSpace = true;
                        break;
                    default:
                        ReadInline(e, into);
                        break;
                }
            }
        }

        string Collapse(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in s)
            {
                bool space = c == ' ' || c == '\t' || c == '\r' || c == '\n';
                if (!space || !lastSpace)
                    sb.Append(space ? ' ' : c);
                lastSpace = space;
            }
            return sb.ToString();
        }
    }
}
