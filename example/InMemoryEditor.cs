/*
 * The host's part, written for the example: a small in-memory editor that implements both
 * contracts over a StringBuilder, with a caret and a selection. Every change of the text goes
 * through Change, which raises TextChanged. Files and byte arrays carry the text as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace SpeechMagic.InterActive.Editor.EditControlAdapter.Example
{
    public class InMemoryEditor : IEditControlAdapter, IUpdateNotificationBased
    {
        /// <summary>
        /// Cut sections keyed by id. An entry stays until ReleaseDocumentSection removes it, so
        /// pasting the same id twice inserts its text twice.
        /// </summary>
        private readonly StringBuilder m_Text = new StringBuilder();
        private readonly Dictionary<int, string> m_Sections = new Dictionary<int, string>();
        /// <summary>
        /// m_LastId starts at 0 and is incremented before each use, so the first cut gets id 1. An
        /// id is never reused, even after it is released.
        /// </summary>
        private int m_Caret, m_SelectionPos, m_SelectionLength, m_LastId;

        /// <summary>
        /// Holds each Highlight call in the order made. Entries are never cleared, and they are not
        /// shifted when the text later changes.
        /// </summary>
        public readonly List<(HighlightingStyles Style, int Pos, int Length)> Highlights = new List<(HighlightingStyles, int, int)>();

        public event TextChangedDelegate TextChanged;

        private void Change(int a_Pos, int a_Length, string a_Text)
        {
            // Remove followed by Insert at the same position replaces a_Length characters. A range
            // past the end makes StringBuilder throw before any event is raised.
            m_Text.Remove(a_Pos, a_Length).Insert(a_Pos, a_Text);
            // Only shrinking text can leave the caret past the end. For example, a caret at 10
            // becomes 4 when the whole text is replaced by 4 characters. The selection is not
            // adjusted.
            m_Caret = Math.Min(m_Caret, m_Text.Length);
            // Raised after the text has changed, with the start, the old length and the new
            // length, so handlers already read the updated text.
            TextChanged?.Invoke(a_Pos, a_Length, a_Text.Length);
        }

        //////////////////////////////////////////////////////////////////////////
        // IEditControlAdapter
        public object GetCapability(string a_typeName) => a_typeName == nameof(IUpdateNotificationBased) ? this : null;

        public int TextLength => m_Text.Length;

        public void InsertText(string a_Text)
        {
            Change(m_Caret, 0, a_Text);
            // The caret moves after Change returns, so TextChanged handlers still see the old
            // caret. A caret at 3 plus "ab" becomes 5.
            m_Caret += a_Text.Length;
        }

        public bool MoveCaret(int a_Offset)
        {
            int pos = m_Caret + a_Offset;
            // The target may equal TextLength (after the last character). Out of range leaves the
            // caret unchanged.
            if (pos < 0 || pos > m_Text.Length)
                return false;
            m_Caret = pos;
            return true;
        }

        /// <summary>
        /// The fourth value, a double newline, is the Paragraph field.
        /// </summary>
        public FormatStrings GetFormatStrings() => new FormatStrings(" ", "\t", "\n", "\n\n");

        public void InsertDocumentSection(string a_Filename)
        {
            byte[] data = File.ReadAllBytes(a_Filename);
            InsertDocumentSection(ref data);
        }

        /// <summary>
        /// The decoded text goes in at the caret, through InsertText.
        /// </summary>
        public void InsertDocumentSection(ref byte[] a_FormattedTextData) => InsertText(Encoding.UTF8.GetString(a_FormattedTextData));

        public byte[] SaveToMemory() => Encoding.UTF8.GetBytes(m_Text.ToString());

        /// <summary>
        /// The whole text is replaced in one Change, giving a single TextChanged(0, oldLength,
        /// newLength).
        /// </summary>
        public void LoadFromMemory(ref byte[] a_FormattedTextData) => Change(0, m_Text.Length, Encoding.UTF8.GetString(a_FormattedTextData));

        public void Load(string a_Filename)
        {
            byte[] data = File.ReadAllBytes(a_Filename);
            LoadFromMemory(ref data);
        }

        public void Save(string a_Filename) => File.WriteAllBytes(a_Filename, SaveToMemory());

        //////////////////////////////////////////////////////////////////////////
        // IUpdateNotificationBased
        public void InsertText(string a_Text, int a_Pos) => Change(a_Pos, 0, a_Text);

        /// <summary>
        /// a_PosTo is exclusive, so ReplaceText("&lt;", 0, 1) replaces exactly one character.
        /// </summary>
        public void ReplaceText(string a_Text, int a_PosFrom, int a_PosTo) => Change(a_PosFrom, a_PosTo - a_PosFrom, a_Text);

        public UnformattedText GetText(int a_Pos, int a_Length) => new UnformattedText(m_Text.ToString(a_Pos, a_Length), new int[0]);

        public void GetSelection(out int a_Pos, out int a_Length)
        {
            a_Pos = m_SelectionPos;
            a_Length = m_SelectionLength;
        }

        public bool SetSelection(int a_Pos, int a_Length)
        {
            // A zero-length selection at the very end, such as (TextLength, 0), is accepted.
            if (a_Pos < 0 || a_Length < 0 || a_Pos + a_Length > m_Text.Length)
                return false;
            m_SelectionPos = a_Pos;
            m_SelectionLength = a_Length;
            return true;
        }

        public void Highlight(HighlightingStyles a_Highlighting, int a_Pos, int a_Length) => Highlights.Add((a_Highlighting, a_Pos, a_Length));

        public int CutDocumentSection(int a_Start, int a_Length)
        {
            m_Sections[++m_LastId] = m_Text.ToString(a_Start, a_Length);
            // This raises TextChanged(a_Start, a_Length, 0).
            Change(a_Start, a_Length, "");
            return m_LastId;
        }

        public void PasteDocumentSection(int a_Id, int a_Start, int a_Length) => Change(a_Start, a_Length, m_Sections[a_Id]);

        public void ReleaseDocumentSection(int a_Id) => m_Sections.Remove(a_Id);
    }
}
