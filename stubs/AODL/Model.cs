// Stand-in for the outside AODL library: the document model of an ODF text document, kept to
// what the client and the OdfEditor stand-in use. Paragraphs and headings hold texts, spans,
// links and bookmarks; tables hold rows of cells; styles carry only bold, italic and colour.
using System.Collections.Generic;
using AODL.Document.Content;
using AODL.Document.Content.Text;
using AODL.Document.Styles;
using AODL.Document.Styles.Properties;

namespace AODL.Document
{
    public interface IDocument
    {
    }
}

namespace AODL.Document.Content
{
    public interface IContent
    {
    }

    public class ContentCollection : List<IContent>
    {
    }
}

namespace AODL.Document.Content.Text
{
    public interface IText
    {
    }

    public class ITextCollection : List<IText>
    {
    }

    public class Paragraph : IContent
    {
        public Paragraph(IDocument document)
        {
            TextContent = new ITextCollection();
        }

        public ITextCollection TextContent { get; private set; }
        public IStyle Style { get; set; }
    }

    /// <summary>A heading (text:h); shown bold.</summary>
    public class Header : Paragraph
    {
        public Header(IDocument document) : base(document)
        {
        }
    }

    public class SimpleText : IText
    {
        public SimpleText(IDocument document, string simpleText)
        {
            Text = simpleText ?? "";
        }

        public string Text { get; private set; }
    }

    /// <summary>A span (text:span) with its own text style.</summary>
    public class FormatedText : IText
    {
        public IStyle Style;
        public readonly ITextCollection TextContent = new ITextCollection();
    }

    /// <summary>A link (text:a).</summary>
    public class XLink : IText
    {
        public string Href;
        public readonly ITextCollection TextContent = new ITextCollection();
    }

    public class Bookmark : IText
    {
        public string Name;
    }
}

namespace AODL.Document.Content.Tables
{
    public class Table : IContent
    {
        public readonly RowCollection Rows = new RowCollection();
    }

    public class RowCollection : List<Row>
    {
    }

    public class Row
    {
        public readonly List<Cell> Cells = new List<Cell>();

        /// <summary>Height of the row's content as last laid out by the viewer (set by it).</summary>
        public int FrmHeight;

        public int GetRowFrmHeight()
        {
            return FrmHeight;
        }

        /// <summary>Height the viewer gives the row at its next CreateView (0: its content height).</summary>
        public int GlobalRowHeight { get; set; }
    }

    public class Cell
    {
        public readonly ContentCollection Content = new ContentCollection();
    }
}

namespace AODL.Document.Styles
{
    public interface IStyle
    {
        TextProperties TextProperties { get; }
    }

    public class StyleCollection : List<IStyle>
    {
    }

    /// <summary>A named style; the reader also uses it for text (span) styles.</summary>
    public class ParagraphStyle : IStyle
    {
        public ParagraphStyle(IDocument document, string styleName)
        {
            TextProperties = new TextProperties();
        }

        public TextProperties TextProperties { get; private set; }
    }
}

namespace AODL.Document.Styles.Properties
{
    /// <summary>ODF values: Bold "bold" (or a weight), Italic "italic", FontColor "#rrggbb"; null = inherited.</summary>
    public class TextProperties
    {
        public string Bold { get; set; }
        public string Italic { get; set; }
        public string FontColor { get; set; }
    }
}
