/*
 * Declares two sequential-layout structs that carry text between the editor and unmanaged callers,
 * with their string fields marshaled as BSTRs. IEditControlAdapter.GetFormatStrings returns
 * FormatStrings, which bundles four strings. IUpdateNotificationBased.GetText returns
 * UnformattedText, which pairs a string with an integer array. Both constructors only copy their
 * arguments, so null strings or a null array pass through unchanged.
 */
using System;
using System.Runtime.InteropServices;


namespace SpeechMagic.InterActive.Editor.EditControlAdapter
{
    ////////////////////////////////////////////////////////////////////////////////
    // the "string properties" for formatted and unformatted text

    [Guid("B55AA101-EF20-4BFB-9550-6051D317C0D6")]
    [StructLayout(LayoutKind.Sequential)]
    public struct FormatStrings
    {
        [MarshalAs(UnmanagedType.BStr)] public string Blank;
        [MarshalAs(UnmanagedType.BStr)] public string Tab;
        [MarshalAs(UnmanagedType.BStr)] public string NewLine;
        [MarshalAs(UnmanagedType.BStr)] public string Paragraph;

        public FormatStrings(string a_Blank, string a_Tab, string a_NewLine, string a_Paragraph)
        {
            this.Blank = a_Blank;
            this.Tab = a_Tab;
            this.NewLine= a_NewLine;
            this.Paragraph = a_Paragraph;
        }
    };


    [Guid("B55AA103-EF20-4BFB-9550-6051D317C0D6")]
    [StructLayout(LayoutKind.Sequential)]
    public struct UnformattedText
    {
        [MarshalAs(UnmanagedType.BStr)] public string Text;
        /// <summary>
        /// Only Text has an explicit BSTR attribute, so this array field uses the default interop
        /// marshaling for array fields.
        /// </summary>
        public int[] InvalidSequenceBoundaries;

        public UnformattedText(string a_Text, int[] a_InvalidSequenceBoundaries)
        {
            this.Text = a_Text;
            this.InvalidSequenceBoundaries = a_InvalidSequenceBoundaries;
        }
    };
}
