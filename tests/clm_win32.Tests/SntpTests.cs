/*
 * Tests updateSystemTime against NTP servers on loopback addresses. On success it returns 0 and
 * leaves the message empty; on failure it returns a negative code and writes a message naming the
 * server. Native.TakeLocalTime reads the local time, and its return value after each update shows
 * whether the clock was set: 0 after the call with 3600, 1 after the call with 0.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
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
            // updateSystemTime writes its error text into this native string, and the string is
            // reused across calls.
            std.p* message = Module1.newString("");
            _SYSTEMTIME time;
            // The result of this first reading is ignored; only the readings taken after each
            // update are checked.
            Native.TakeLocalTime(&time);

            Assert.Equal(0, Module1.updateSystemTime(Native.Chars("127.0.0.1"), 3600u, message));
            Assert.Equal("", Native.Text(message));
            Assert.Equal(0, Native.TakeLocalTime(&time));

            // With 0 instead of 3600 the clock is expected to be set. The next reading returns 1,
            // and the time read must lie within one second of DateTime.Now.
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

        [Fact]
        public void RefusesAnUnsynchronizedAnswer()
        {
            std.p* message = Module1.newString("");
            _SYSTEMTIME time;
            Native.TakeLocalTime(&time);
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 123)))
            {
                // Server mode, leap indicator 3 (unsynchronized), stratum 0, every timestamp zero.
                Task answer = Task.Run(() => { IPEndPoint client = null; server.Receive(ref client); byte[] reply = new byte[48]; reply[0] = 0xDC; server.Send(reply, 48, client); });

                Assert.True(Module1.updateSystemTime(Native.Chars("127.0.0.3"), 3600u, message) < 0);
                answer.Wait();
            }
            Assert.Contains("127.0.0.3", Native.Text(message));
            // After the refused answer the reading returns 0, showing the clock was not set.
            Assert.Equal(0, Native.TakeLocalTime(&time));
        }
    }
}
