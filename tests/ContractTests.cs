/*
 * Tests of the contract's own rules: the HighlightingStyles flags, FormatStrings marshaled as four
 * BSTR fields, and the fixed COM identity of each type.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;


namespace SpeechMagic.InterActive.Editor.EditControlAdapter.Tests
{
    public class ContractTests
    {
        [Fact]
        public void HighlightingStylesCombineWithOrAndAreTestedWithAnd()
        {
            HighlightingStyles styles = HighlightingStyles.Playback | HighlightingStyles.Debug1;

            // The combination must equal the bitwise OR of its two members.
            Assert.Equal(0x0101, (int)styles);
            // ANDing with a member tests for it: a set flag returns itself, an unset one returns
            // None.
            Assert.Equal(HighlightingStyles.Debug1, styles & HighlightingStyles.Debug1);
            Assert.Equal(HighlightingStyles.None, styles & HighlightingStyles.Autotext);
            Assert.Equal(0, (int)HighlightingStyles.None);
        }

        [Fact]
        public void FormatStringsTravelAsFourBstrFieldsAndBack()
        {
            // The null fourth value checks how a missing string travels.
            var strings = new FormatStrings(" ", "\t", "\r\n", null);
            IntPtr block = Marshal.AllocHGlobal(Marshal.SizeOf<FormatStrings>());
            try
            {
                // fDeleteOld is false because the freshly allocated block holds no BSTRs to free.
                Marshal.StructureToPtr(strings, block, false);

                // Each field is a BSTR pointer at a consecutive IntPtr.Size offset: 0, 8, 16 and
                // 24 on a 64-bit process.
                Assert.Equal(" ", Marshal.PtrToStringBSTR(Marshal.ReadIntPtr(block, 0)));
                Assert.Equal("\t", Marshal.PtrToStringBSTR(Marshal.ReadIntPtr(block, IntPtr.Size)));
                Assert.Equal("\r\n", Marshal.PtrToStringBSTR(Marshal.ReadIntPtr(block, 2 * IntPtr.Size)));
                // A null string marshals as a null pointer, not an empty BSTR.
                Assert.Equal(IntPtr.Zero, Marshal.ReadIntPtr(block, 3 * IntPtr.Size));

                var back = Marshal.PtrToStructure<FormatStrings>(block);
                // Compared by value, field by field.
                Assert.Equal(strings, back);
                Assert.Null(back.Paragraph);
                // Frees the BSTRs that StructureToPtr allocated. FreeHGlobal below releases only
                // the block itself.
                Marshal.DestroyStructure<FormatStrings>(block);
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
        }

        [Fact]
        public void EachTypeCarriesItsDeclaredComGuid()
        {
            // The GUIDs come from the types' declarations. Changing one changes the COM identity
            // that existing clients bind to.
            Assert.Equal(new Guid("B55AA0FF-EF20-4BFB-9550-6051D317C0D6"), typeof(IEditControlAdapter).GUID);
            Assert.Equal(new Guid("B55AA100-EF20-4BFB-9550-6051D317C0D6"), typeof(HighlightingStyles).GUID);
            Assert.Equal(new Guid("B55AA101-EF20-4BFB-9550-6051D317C0D6"), typeof(FormatStrings).GUID);
            Assert.Equal(new Guid("B55AA102-EF20-4BFB-9550-6051D317C0D6"), typeof(IUpdateNotificationBased).GUID);
            Assert.Equal(new Guid("B55AA103-EF20-4BFB-9550-6051D317C0D6"), typeof(UnformattedText).GUID);
            Assert.Equal(new Guid("B55AA104-EF20-4BFB-9550-6051D317C0D6"), typeof(TextChangedDelegate).GUID);
        }
    }
}
