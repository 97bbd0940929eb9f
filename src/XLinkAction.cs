using System;

namespace Client
{
    /// <summary>
    /// A hyperlink clicked in the document viewer, parsed from its href in the forms the server
    /// writes: "http://...", "https://..." or "www..." (Internet); "#name" (a bookmark in this
    /// document, DocumentHRef 0); "doc:ID" and "doc:ID#name" (document ID, at the bookmark).
    /// Anything else has Type None.
    /// </summary>
    public class XLinkAction
    {
        XLinkType type = XLinkType.None;
        string internetHRef = "";
        int documentHRef = 0;
        string bookmarkHRef = "";

        public XLinkAction(string hRef)
        {
            hRef = (hRef ?? "").Trim();
            if (hRef.StartsWith("#"))
            {
                type = XLinkType.Document;
                bookmarkHRef = Uri.UnescapeDataString(hRef.Substring(1));
            }
            else if (hRef.StartsWith("doc:", StringComparison.OrdinalIgnoreCase))
            {
                string[] parts = hRef.Substring(4).Split(new char[] { '#' }, 2);
                if (int.TryParse(parts[0], out documentHRef))
                {
                    type = XLinkType.Document;
                    if (parts.Length > 1)
                        bookmarkHRef = Uri.UnescapeDataString(parts[1]);
                }
            }
            else if (hRef.IndexOf("://") > 0 || hRef.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
            {
                type = XLinkType.Internet;
                internetHRef = hRef;
            }
        }

        public XLinkType Type
        {
            get
            {
                return type;
            }
        }

        public string InternetHRef
        {
            get
            {
                return internetHRef;
            }
            set
            {
                internetHRef = value;
            }
        }

        /// <summary>
        /// Id of the linked document; 0 means this document.
        /// </summary>
        public int DocumentHRef
        {
            get
            {
                return documentHRef;
            }
        }

        /// <summary>
        /// Bookmark to go to; "" when none.
        /// </summary>
        public string BookmarkHRef
        {
            get
            {
                return bookmarkHRef;
            }
        }
    }
}
