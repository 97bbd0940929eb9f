/*
 * Sequential-layout structs mirror the Win32 SIZE and POINT pairs for interop. The enums take
 * implicit values from 0, so reordering their members changes their numbers.
 */
using System.Runtime.InteropServices;

namespace Client
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct SIZE
    {
        public int cx;
        public int cy;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {
        public int x;
        public int y;
    }

    public enum XLinkType
    {
        None, Internet, Document, Glossary, TOC
    }
    public enum LinkDirection
    {
        Direct, Reverse, None
    }
    public enum SearchQueryField
    {
        Keywords,
        Thematics,
        Jurisdictions,
        DocTypes,
        DocTitle,
        None
    }
}
