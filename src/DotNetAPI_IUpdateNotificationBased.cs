/*
 * Declares a position-based editing contract, together with the highlighting flags and the change
 * event it uses. Callers insert, replace and read text ranges, read and set the selection, and
 * apply highlighting by absolute position. Sections are moved in three steps: CutDocumentSection
 * returns an integer id, PasteDocumentSection places that id at a range, and
 * ReleaseDocumentSection gives the id up. TextChanged reports each change as a start position plus
 * an original length and an updated length.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace SpeechMagic.InterActive.Editor.EditControlAdapter
{
    /// <summary>
    /// Each style has its own bit, so styles combine with bitwise OR and are tested with AND. For
    /// example, Playback | Debug1 is 0x0101, and None (0) means no bits are set.
    /// </summary>
    [Guid("B55AA100-EF20-4BFB-9550-6051D317C0D6")]
    [Flags]
    public enum HighlightingStyles
    {
        None = 0,
        Playback = 0x0001,
        Autotext = 0x0002,
        // application specific or reserved 
        Debug1 = 0x0100,
        Debug2 = 0x0200,
        Debug3 = 0x0400,
    }


    ////////////////////////////////////////////////////////////////////////////////
    // Adapter interface (Specific Granularity)
    [Guid("B55AA102-EF20-4BFB-9550-6051D317C0D6")]
    public interface IUpdateNotificationBased
    {
        //////////////////////////////////////////////////////////////////////////
        // Events

        event TextChangedDelegate TextChanged;

        //////////////////////////////////////////////////////////////////////////
        // Text operations
        void InsertText(string a_Text, int a_Pos);
        /// <summary>
        /// Unlike the other range methods, this one takes a start and an end position instead of a
        /// start and a length.
        /// </summary>
        void ReplaceText(string a_Text, int a_PosFrom, int a_PosTo);
        UnformattedText GetText(int a_Pos, int a_Length);

        /// <summary>
        /// Returns both values through out parameters, while SetSelection takes the same pair and
        /// reports success with a bool.
        /// </summary>
        void GetSelection(out int a_Pos, out int a_Length);
        bool SetSelection(int a_Pos, int a_Length);
        void Highlight(HighlightingStyles a_Highlighting, int a_Pos, int a_Length);


        //////////////////////////////////////////////////////////////////////////
        // DocumentSection Function
        //
        int CutDocumentSection(int a_Start, int a_Length);
        /// <summary>
        /// The id must come from an earlier CutDocumentSection call; the start and length give the
        /// target range.
        /// </summary>
        void PasteDocumentSection(int a_Id, int a_Start, int a_Length);
        /// <summary>
        /// Ends use of an id returned by CutDocumentSection, so it should follow the last paste
        /// that needs that id.
        /// </summary>
        void ReleaseDocumentSection(int a_Id);
    }


    ////////////////////////////////////////////////////////////////////////////////
    // Event Delegate

    [Guid("B55AA104-EF20-4BFB-9550-6051D317C0D6")]
    [Description("Method signature on mscorlib::_Delegate: void TextChangedDelegate(int a_Start, int a_OriginalLength, int a_UpdatedLength)")]
    public delegate void TextChangedDelegate(   int a_Start,            
                                                int a_OriginalLength, 
                                                int a_UpdatedLength);
}
