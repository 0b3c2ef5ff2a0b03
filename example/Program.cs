/*
 * The caller's part: takes its starting text from the command line, reaches IUpdateNotificationBased
 * through GetCapability, subscribes TextChanged and calls every member of both contracts once,
 * printing each result and each TextChanged report.
 */
using System;
using System.IO;
using System.Text.Json;


namespace SpeechMagic.InterActive.Editor.EditControlAdapter.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // All arguments are joined with single spaces. With none, the 13-character default is
            // used.
            string text = args.Length > 0 ? string.Join(" ", args) : "Hello, editor";
            IEditControlAdapter editor = new InMemoryEditor();
            // GetCapability returns this object only for the exact name of
            // IUpdateNotificationBased.
            var updates = (IUpdateNotificationBased)editor.GetCapability(nameof(IUpdateNotificationBased));
            // Reads the whole text through GetText each time, so it shows the text as it stands
            // after the latest call.
            void Show(string a_What) => Console.WriteLine($"{a_What}: \"{updates.GetText(0, editor.TextLength).Text}\"");

            // Any other name returns null, printed here as "null".
            Console.WriteLine($"GetCapability(\"IFunctionBasedOperations\"): {editor.GetCapability("IFunctionBasedOperations") ?? "null"}");
            // Subscribed before the first edit, so every change below is reported.
            updates.TextChanged += (start, originalLength, updatedLength) =>
                Console.WriteLine($"  TextChanged({start}, {originalLength}, {updatedLength})");

            editor.InsertText(text);
            Show("InsertText");
            Console.WriteLine($"TextLength: {editor.TextLength}");
            // With the default text the caret is at 13 after the insert. It moves to 12, giving
            // true.
            Console.WriteLine($"MoveCaret(-1): {editor.MoveCaret(-1)}");
            // 12 + 14 = 26 exceeds 13, so this gives false and the caret stays at 12.
            Console.WriteLine($"MoveCaret({editor.TextLength + 1}) past the end: {editor.MoveCaret(editor.TextLength + 1)}");
            // System.Text.Json serializes public fields only when IncludeFields is set.
            Console.WriteLine($"GetFormatStrings: {JsonSerializer.Serialize(editor.GetFormatStrings(), new JsonSerializerOptions { IncludeFields = true })}");

            string file = Path.Combine(Path.GetTempPath(), "edit-control-adapter-example.txt");
            editor.Save(file);
            byte[] data = editor.SaveToMemory();
            Console.WriteLine($"Save: {file}; SaveToMemory: {data.Length} bytes");
            // The copy goes in at the caret (12), not at the end: "Hello, edito" + "Hello, editor"
            // + "r". The caret then moves to 25, where the file copy lands.
            editor.InsertDocumentSection(ref data);
            Show("InsertDocumentSection(bytes)");
            editor.InsertDocumentSection(file);
            Show("InsertDocumentSection(file)");

            // Inserting at a position leaves the caret where it was.
            updates.InsertText("[", 0);
            Show("InsertText(\"[\", 0)");
            updates.ReplaceText("<", 0, 1);
            Show("ReplaceText(\"<\", 0, 1)");
            Console.WriteLine($"GetText(0, 1): \"{updates.GetText(0, 1).Text}\"");
            Console.WriteLine($"SetSelection(1, 2): {updates.SetSelection(1, 2)}");
            updates.GetSelection(out int pos, out int length);
            Console.WriteLine($"GetSelection: {pos}, {length}");
            updates.Highlight(HighlightingStyles.Playback | HighlightingStyles.Debug1, pos, length);
            // Highlights lives only on the concrete class, not on either contract.
            Console.WriteLine($"Highlight: {((InMemoryEditor)editor).Highlights[0]}");

            int id = updates.CutDocumentSection(0, 1);
            Show($"CutDocumentSection(0, 1) = {id}");
            // A zero length at TextLength makes the paste a pure append.
            updates.PasteDocumentSection(id, editor.TextLength, 0);
            Show($"PasteDocumentSection({id}) at the end");
            // After release, pasting this id again would throw KeyNotFoundException.
            updates.ReleaseDocumentSection(id);
            Console.WriteLine($"ReleaseDocumentSection({id})");

            // data still holds the bytes saved earlier, so the text returns to its starting value.
            // Load then reads the same content back from the file.
            editor.LoadFromMemory(ref data);
            Show("LoadFromMemory");
            editor.Load(file);
            Show("Load");
            File.Delete(file);
        }
    }
}
