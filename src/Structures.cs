/*
 * Declares the delegate signatures used for callbacks across the client, plus the BLENDFUNCTION
 * struct passed to Win32 alpha blending.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Client
{
    public delegate void dAnalytic(Boolean digest);
    public delegate System.Windows.Forms.Form dActiveMdiChild();
    public delegate Boolean dIsActiveAddToFavoriteForm();
    public delegate void dOnCloseSaveForm();
    public delegate void dOnAcceptNewLink();
    public delegate void dOnDeactivateChildForm(Boolean isDispose);
    public delegate void dMouseClick(FilterItem item);
    public delegate void dSetFolderName(String text);
    public delegate void dVoid();

    public delegate void dShowDocList(Client.AS.SearchResult SearchResponse, Client.AS.SearchQuery query, bool toShowInNewForm);
    public delegate void dShowDocView(int doc_id, int[] thematics, string keywords, string bookmark);
    public delegate void dShowQueryInExtendedSearchsForm(Client.AS.SearchQuery query);
    public delegate void dShowAddToFavoriteForm(Client.AS.SearchResultItem docEntry);
    public delegate void dShowLinkedDocsForm(Client.AS.DocItem doc);

    public delegate int[] dOptimizeThematics(int[] thematics);

    /// <summary>
    /// Pack = 1 and this field order keep the four one-byte fields in the layout Win32 expects for
    /// AlphaBlend and UpdateLayeredWindow. SourceConstantAlpha scales the whole image's opacity
    /// from 0 to 255.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct BLENDFUNCTION
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }
}
