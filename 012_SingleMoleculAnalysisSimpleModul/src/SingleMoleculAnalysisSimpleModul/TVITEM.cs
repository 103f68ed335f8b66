using System;
using System.Runtime.InteropServices;

namespace SingleMoleculAnalysisSimpleModul
{
    /// <summary>
    /// Win32 TVITEM layout, sent with TVM_SETITEM to hide the check box of a tree node.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct TVITEM
    {
        public uint mask;
        public IntPtr hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        public int cChildren;
        public IntPtr lParam;
    }
}
