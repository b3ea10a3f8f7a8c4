using System;
using clm_win32.Example;
using Xunit;

namespace clm_win32.Tests
{
    // Against chronyd on 127.0.0.1 (stubs/with-servers).
    public unsafe class SntpTests
    {
        [Fact]
        public void SyncsTheClockWithTheTimeServer()
        {
            std.p* message = Module1.newString("");
            _SYSTEMTIME time;
            Native.TakeLocalTime(&time);

            Assert.Equal(0, Module1.updateSystemTime(Native.Chars("127.0.0.1"), 3600u, message));
            Assert.Equal("", Native.Text(message));
            Assert.Equal(0, Native.TakeLocalTime(&time));

            Assert.Equal(0, Module1.updateSystemTime(Native.Chars("127.0.0.1"), 0u, message));
            Assert.Equal(1, Native.TakeLocalTime(&time));
            DateTime set = new DateTime(time.wYear, time.wMonth, time.wDay, time.wHour, time.wMinute, time.wSecond, time.wMilliseconds);
            Assert.InRange((set - DateTime.Now).TotalSeconds, -1.0, 1.0);
        }

        [Fact]
        public void FailsWithoutAnAnsweringServer()
        {
            std.p* message = Module1.newString("");

            Assert.True(Module1.updateSystemTime(Native.Chars("127.0.0.2"), 0u, message) < 0);
            Assert.Contains("127.0.0.2", Native.Text(message));
            Assert.Equal(-2147024809, Module1.updateSystemTime(Native.Chars(""), 0u, message));
        }
    }
}
