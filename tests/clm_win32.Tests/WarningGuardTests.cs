/*
 * Tests that setWarning stores a code and a message into a warning guard at fixed offsets. It also
 * tests that guardWrite appends each text plus a newline to the string stream the guard points at,
 * and that passing true adds one more newline.
 */
using clm_win32.Example;
using Xunit;

namespace clm_win32.Tests
{
    public unsafe class WarningGuardTests
    {
        [Fact]
        public void GuardRecordsItsWarningAndWritesItsLines()
        {
            // The guard is laid out by hand in 160 bytes: the code is read at offset 128, and the
            // string at offset 132 is constructed before setWarning assigns to it.
            clm_win32.Log.EventViewerLogWarningGuard* warning = (clm_win32.Log.EventViewerLogWarningGuard*)Module1.@new(160u);
            Module1.constructString((std.p*)((nint)warning + 132));

            Module1.setWarning(warning, unchecked((int)0x80004005), Native.Chars("The licence service did not answer."));
            Assert.Equal(unchecked((int)0x80004005), *(int*)((nint)warning + 128));
            Assert.Equal("The licence service did not answer.", Native.Text((std.p*)((nint)warning + 132)));
            // A zero code and empty text replace the earlier values instead of being skipped.
            Module1.setWarning(warning, 0, Native.Chars(""));
            Assert.Equal(0, *(int*)((nint)warning + 128));
            Assert.Equal("", Native.Text((std.p*)((nint)warning + 132)));

            std.bn* stream = Module1.constructStringStream((std.bn*)Module1.@new(32u), 2, 0);
            clm_win32.Log.EventViewerLogWarningGuard.guard* guard = (clm_win32.Log.EventViewerLogWarningGuard.guard*)Module1.@new(4u);
            *(int*)guard = (int)stream;
            Module1.guardWrite(guard, Native.Chars("first"), false);
            Module1.guardWrite(guard, Native.Chars("second"), true);

            std.p* text = Module1.stringStreamGet(stream, (std.p*)Module1.@new(28u));
            // Tracing the two writes: "first" plus a newline, then "second" plus a newline plus
            // the extra newline added by true.
            Assert.Equal("first\nsecond\n\n", Native.Text(text));
            Module1.destroyStringStream(stream);
        }
    }
}
