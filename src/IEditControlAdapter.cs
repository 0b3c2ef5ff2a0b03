/*
 * Declares the base contract a host editor implements: caret-relative insertion and movement, text
 * length, format strings, document sections, and formatted text saved to or loaded from files or
 * byte arrays. GetCapability is how a caller reaches further contracts such as
 * IUpdateNotificationBased. It returns null when one is unsupported, and an implementation that
 * also implements the named interface may simply return itself.
 */
using System;
using System.Runtime.InteropServices;


namespace SpeechMagic.InterActive.Editor.EditControlAdapter
{
    ////////////////////////////////////////////////////////////////////////////////
    // Adapter interface
    //
    
    [Guid("B55AA0FF-EF20-4BFB-9550-6051D317C0D6")]
    public interface IEditControlAdapter
    {
        //////////////////////////////////////////////////////////////////////////
        // Capability

        /// <summary>
        /// Query a capability (evt. with known granularity).
        /// </summary>
        /// <param name="a_typeName">The interface's name (e.g. IFunctionBasedOperations).</param>
        /// <returns>null if not supported, otherwise a proper type. Since the managed wrappers are small adapters without additional functionality, simply returning 'this' is also suitable.</returns>
        object GetCapability(string a_typeName);


        //////////////////////////////////////////////////////////////////////////
        // FunctionBased Interface
        int TextLength { get; }
        void InsertText(string a_Text);
        /// <summary>
        /// Returns a bool rather than throwing, so a caller must check the result to learn whether
        /// the caret actually moved.
        /// </summary>
        bool MoveCaret(int a_Offset);
        FormatStrings GetFormatStrings();
        void InsertDocumentSection(string a_Filename);
        /// <summary>
        /// The file-name overload and this byte-array overload both insert a formatted section. The
        /// ref lets COM marshal the array in both directions, so the callee may replace the
        /// caller's array.
        /// </summary>
        void InsertDocumentSection(ref byte[] a_FormattedTextData);
        byte[] SaveToMemory();
        /// <summary>
        /// Takes the data by ref like InsertDocumentSection, so the caller's array reference may be
        /// changed on return.
        /// </summary>
        void LoadFromMemory(ref byte[] a_FormattedTextData);

        // file related functions
        void Load( string a_Filename );
        void Save(string a_Filename);
    }
}
