/*
 * Queries a time server once over UDP and, from the four timestamps of that exchange, works out
 * how far the local clock is off; only when the gap exceeds the caller's limit does it write the
 * corrected local time. No failure escapes as an exception: each comes back as an HRESULT, with a
 * readable reason placed in the native string the caller passes in.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace clm_win32.SNTP
{
    /// <summary>
    /// SNTP client (RFC 4330): asks a time server for its time and sets the local clock to it
    /// when the two differ by more than a given number of seconds.
    /// </summary>
    internal class SNTPClient
    {
        private const int Port = 123;
        private const int ReceiveTimeout = 3000;
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly string server;

        public SNTPClient(string server)
        {
            // The name is used as given, both to reach the host and in every failure message;
            // nothing checks it here.
            this.server = server;
        }

        /// <returns>S_OK, or the HRESULT of the failure, whose reason is written to errorMessage.</returns>
        public unsafe int UpdateSystemTime(uint maxDifference, std.p* errorMessage)
        {
            try
            {
                byte[] request = new byte[48];
                request[0] = 0x1B; // leap indicator 0, version 3, mode 3 (client)
                byte[] response;
                DateTime sent;
                DateTime received;
                DateTime transmitted;

                // The UdpClient constructor resolves and connects to the host, so an unknown name
                // throws a SocketException and ends in the catch below; the 3000 ms receive
                // timeout turns a silent server into a SocketException the same way.
                using (UdpClient client = new UdpClient(server, Port))
                {
                    client.Client.ReceiveTimeout = ReceiveTimeout;
                    // sent and received bracket the exchange on the local clock as T1 and T4.
                    sent = DateTime.UtcNow;
                    client.Send(request, request.Length);
                    IPEndPoint remote = null;
                    response = client.Receive(ref remote);
                    received = DateTime.UtcNow;
                }
                // A server-mode answer, neither unsynchronized (leap indicator 3) nor a refusal (stratum 0), with a transmit time
                transmitted = response.Length < 48 ? Epoch : ReadTimestamp(response, 40);
                // A short answer yields the Epoch value, which makes the first test true and skips
                // the reads of response[0] and response[1] that would otherwise fail on a one-byte
                // packet.
                if (transmitted == Epoch || (response[0] & 0x07) != 4 || (response[0] & 0xC0) == 0xC0 || response[1] == 0)
                {
                    Module1.toNativeString("The time server " + server + " sent no usable SNTP answer.", errorMessage);
                    return Module1.HRESULT_FROM_WIN32(13u); // ERROR_INVALID_DATA
                }

                // Offset of the server's clock: ((T2 - T1) + (T3 - T4)) / 2
                TimeSpan offset = TimeSpan.FromTicks(((ReadTimestamp(response, 32) - sent) + (transmitted - received)).Ticks / 2);
                // With a limit of 0, any nonzero offset sets the clock.
                if (Math.Abs(offset.TotalSeconds) > maxDifference)
                {
                    DateTime now = DateTime.Now + offset;
                    _SYSTEMTIME time;
                    time.wYear = (ushort)now.Year;
                    time.wMonth = (ushort)now.Month;
                    time.wDayOfWeek = (ushort)now.DayOfWeek;
                    time.wDay = (ushort)now.Day;
                    time.wHour = (ushort)now.Hour;
                    time.wMinute = (ushort)now.Minute;
                    time.wSecond = (ushort)now.Second;
                    time.wMilliseconds = (ushort)now.Millisecond;
                    if (Module1.SetLocalTime(&time) == 0)
                    {
                        int error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                        Module1.toNativeString("The local time could not be set (error " + error + ").", errorMessage);
                        return Module1.HRESULT_FROM_WIN32((uint)error);
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                Module1.toNativeString("The time server " + server + " did not answer: " + e.Message, errorMessage);
                return (e is SocketException) ? Module1.HRESULT_FROM_WIN32((uint)((SocketException)e).ErrorCode) : Module1.toHRESULT(e);
            }
        }

        /// <summary>
        /// Reads a big-endian 32-bit seconds count and a 32-bit fraction in units of 2^-32 s, which
        /// becomes ticks; for example, 0x80000000 gives 5,000,000 ticks, half a second. Both
        /// products stay below 2^64.
        /// </summary>
        private static DateTime ReadTimestamp(byte[] data, int offset)
        {
            ulong seconds = (ulong)data[offset] << 24 | (ulong)data[offset + 1] << 16 | (ulong)data[offset + 2] << 8 | data[offset + 3];
            ulong fraction = (ulong)data[offset + 4] << 24 | (ulong)data[offset + 5] << 16 | (ulong)data[offset + 6] << 8 | data[offset + 7];
            return Epoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + (fraction * TimeSpan.TicksPerSecond >> 32)));
        }
    }
}
